/*
 * Drives the fish book panel: opening it refreshes each entry's locked or unlocked picture from
 * DataManager.unlockBook and selects the first star tab, and in build scene 0 it pauses play while
 * the book is open during a game. The sell and farm price labels are filled once in Start from
 * fishPrice and each FishFarm_Fish's goldValue. Each tab shows one of the fishList pages and tints
 * a run of star images yellow to mark that tab's level.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class FishBookManager : MonoBehaviour
{
    public GameObject fishBook;

    bool bookOpen;

    public GameObject[] fishList;

    public Image[] topButtonBGImage;
    public Image[] topButtonStarImage;

    public Sprite[] topButtonBGSprite;
    public Sprite[] topButtonStarSprite;

    // 해금 표시
    public GameObject[] lockImage;
    // 어종 이미지
    public Image[] fishImage;

    // 해금 이미지
    public Sprite[] unlockFishImage;
    // 잠금 이미지
    public Sprite[] lockFishImage;

    // 어종 무게별 판매 가격 표시
    public Text[] fishSellPriceText;
    // 양식 가격 표시
    public Text[] fishProducePriceText;

    // 어종 무게별 판매 가격
    public int[] fishPrice;
    
    // 양식 가격
    public FishFarm_Fish[] fishfarm_fish;

    /// <summary>
    /// The time scale remembered when the book opens, so closing restores the same speed rather
    /// than always 1.
    /// </summary>
    private float currentTimeScale = 1;

    void Start ()
    {
        SetFishPriceText();
	}	
    
    void SetFishPriceText()
    {
        // Prices are matched by index to the label arrays, so fishPrice and fishfarm_fish need at
        // least as many entries as their labels; null labels or fish are skipped.
        for(int i=0;i<fishSellPriceText.Length;i++)
        {
            if(fishSellPriceText[i] != null)
            {
                fishSellPriceText[i].text = "" + fishPrice[i];
            }     
        }

        for (int i = 0; i < fishProducePriceText.Length; i++)
        {
            if(fishProducePriceText[i] != null && fishfarm_fish[i] != null)
            {
                fishProducePriceText[i].text = "" + fishfarm_fish[i].goldValue;
            }
        }
    }

    void SetUnlockFishImage()
    {
        // Entry i reads unlockBook[i], so lockImage, fishImage and both sprite arrays are indexed
        // alike; slots with a null lock or image are left untouched.
        for(int i=0; i<lockImage.Length; i++)
        {
            if (DataManager.Instance.unlockBook[i] == false)
            {
                if(lockImage[i] != null && fishImage[i] != null)
                {
                    lockImage[i].SetActive(true);
                    fishImage[i].sprite = lockFishImage[i];
                }              
            }
            else
            {
                if (lockImage[i] != null && fishImage[i] != null)
                {
                    lockImage[i].SetActive(false);
                    fishImage[i].sprite = unlockFishImage[i];
                }
            }
        }
    }

    public void OpenFishBook()
    {
        // Nothing opens or closes while GameManager.booster is set.
        if (GameManager.booster == true)
        { return; }

        SoundManager.Instance.ClickSound();
        // These run on close as well as open, since the toggle below decides which;
        // SelectFishLevelTap also plays its own click.
        SetUnlockFishImage();
        SelectFishLevelTap(0);
        
        // The scale is saved only when opening; saving on close would capture the 0 set while the
        // book was open.
        if (bookOpen == false)
        {
            currentTimeScale = Time.timeScale;
        }

        bookOpen = !bookOpen;
        fishBook.SetActive(bookOpen);

        if (SceneManager.GetActiveScene().buildIndex == 0)
        {
            if (bookOpen == true)
            {
                // Outside a started game the scale is left alone, so opening from a menu pauses
                // nothing.
                if(GameManager.gameStart == true)
                {
                    Time.timeScale = 0;
                }
            }
            else
            {
                Time.timeScale = currentTimeScale;
            }
        }
    }

    /// <summary>
    /// Unlike OpenFishBook this never opens the book, and it does nothing when the book is already
    /// closed.
    /// </summary>
    public void OnlyCloseFishBook()
    {
        if (bookOpen == true)
        {
            SoundManager.Instance.ClickSound();
            fishBook.SetActive(false);
            bookOpen = false;

            // Time scale is touched only in build scene 0, matching OpenFishBook.
            if (SceneManager.GetActiveScene().buildIndex == 0)
            {
                Time.timeScale = currentTimeScale;
            }
        }
    }

    /// <summary>
    /// Each tab hides every page, resets every tab background and whitens every star, then shows
    /// page num and colors its stars: tab 0 lights star 0, tab 1 stars 1 to 2, tab 2 stars 3 to 5,
    /// tab 3 stars 6 to 9 and tab 4 stars 10 to 14, so tab n lights n + 1 stars. topButtonStarImage
    /// needs at least 15 entries and topButtonBGImage at least as many as fishList. Any num outside
    /// 0 to 4 changes nothing but plays the click.
    /// </summary>
    public void SelectFishLevelTap(int num)
    {
        SoundManager.Instance.ClickSound();

        if (num == 0)
        {
            for(int i=0;i<fishList.Length;i++)
            {
                fishList[i].SetActive(false);
                topButtonBGImage[i].sprite = topButtonBGSprite[0];
            }

            for(int i=0;i<topButtonStarImage.Length;i++)
            {
                topButtonStarImage[i].color = new Color32(255, 255, 255, 255);
            }

            fishList[num].SetActive(true);
            topButtonBGImage[num].sprite = topButtonBGSprite[1];
            topButtonStarImage[0].color = new Color32(255, 218, 62, 255);
        }
        else if (num == 1)
        {
            for (int i = 0; i < fishList.Length; i++)
            {
                fishList[i].SetActive(false);
                topButtonBGImage[i].sprite = topButtonBGSprite[0];
            }

            for (int i = 0; i < topButtonStarImage.Length; i++)
            {
                topButtonStarImage[i].color = new Color32(255, 255, 255, 255);
            }

            fishList[num].SetActive(true);
            topButtonBGImage[num].sprite = topButtonBGSprite[1];
            topButtonStarImage[1].color = new Color32(255, 218, 62, 255);
            topButtonStarImage[2].color = new Color32(255, 218, 62, 255);
        }
        else if (num == 2)
        {
            for (int i = 0; i < fishList.Length; i++)
            {
                fishList[i].SetActive(false);
                topButtonBGImage[i].sprite = topButtonBGSprite[0];
            }

            for (int i = 0; i < topButtonStarImage.Length; i++)
            {
                topButtonStarImage[i].color = new Color32(255, 255, 255, 255);
            }

            fishList[num].SetActive(true);
            topButtonBGImage[num].sprite = topButtonBGSprite[1];
            topButtonStarImage[3].color = new Color32(255, 218, 62, 255);
            topButtonStarImage[4].color = new Color32(255, 218, 62, 255);
            topButtonStarImage[5].color = new Color32(255, 218, 62, 255);
        }
        else if (num == 3)
        {
            for (int i = 0; i < fishList.Length; i++)
            {
                fishList[i].SetActive(false);
                topButtonBGImage[i].sprite = topButtonBGSprite[0];
            }

            for (int i = 0; i < topButtonStarImage.Length; i++)
            {
                topButtonStarImage[i].color = new Color32(255, 255, 255, 255);
            }

            fishList[num].SetActive(true);
            topButtonBGImage[num].sprite = topButtonBGSprite[1];
            topButtonStarImage[6].color = new Color32(255, 218, 62, 255);
            topButtonStarImage[7].color = new Color32(255, 218, 62, 255);
            topButtonStarImage[8].color = new Color32(255, 218, 62, 255);
            topButtonStarImage[9].color = new Color32(255, 218, 62, 255);
        }
        else if (num == 4)
        {
            for (int i = 0; i < fishList.Length; i++)
            {
                fishList[i].SetActive(false);
                topButtonBGImage[i].sprite = topButtonBGSprite[0];
            }

            for (int i = 0; i < topButtonStarImage.Length; i++)
            {
                topButtonStarImage[i].color = new Color32(255, 255, 255, 255);
            }

            fishList[num].SetActive(true);
            topButtonBGImage[num].sprite = topButtonBGSprite[1];
            topButtonStarImage[10].color = new Color32(255, 218, 62, 255);
            topButtonStarImage[11].color = new Color32(255, 218, 62, 255);
            topButtonStarImage[12].color = new Color32(255, 218, 62, 255);
            topButtonStarImage[13].color = new Color32(255, 218, 62, 255);
            topButtonStarImage[14].color = new Color32(255, 218, 62, 255);
        }
    }
}
