/*
 * Forwards cloud save, load and save-picker requests to the GPGSManager singleton, which must
 * already exist or these calls throw.
 */
using UnityEngine;

public class CloudManager : MonoBehaviour
{
    public void SaveCloudData()
    {
        GPGSManager.Instance.SaveCloud();
    }

    public void LoadCloudData()
    {
        GPGSManager.Instance.LoadCloud();
    }

    public void ShowCloudSaveFiles()
    {
        GPGSManager.Instance.ShowSelectUI();
    }
}
