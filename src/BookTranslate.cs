/*
 * Fills the fish book's UI text once, when the component starts: in Korean if the device's system
 * language is Korean, and in English otherwise. The book is built from parallel Text arrays that
 * share one slot index. titleText holds the name, rightStatsInfo the speed, healing and score
 * stats, and leftStatsInfo the entry-effect description. Names and effect descriptions are string
 * literals written to fixed slots in the groups 0 to 6, 20 to 34, 50 to 58, 70 to 76 and 80 to 84.
 * The stats are built at run time from the fishInfo and attackFishInfo controllers, with the
 * attack fish shifted to begin at slot 80.
 */
using UnityEngine;
using UnityEngine.UI;

public class BookTranslate : MonoBehaviour {
    /// <summary>
    /// Element i feeds rightStatsInfo[i], so the order set in the inspector must match the book's
    /// slot order. Null elements are allowed and act as gaps, for example for the unused slots 7 to
    /// 19.
    /// </summary>
    public ItemController[] fishInfo;
    /// <summary>
    /// Element i feeds rightStatsInfo[80 + i], so element 0 lands in slot 80 and element 4 in slot
    /// 84.
    /// </summary>
    public AttackFishController[] attackFishInfo;
    /// <summary>
    /// Must hold at least 85 entries, because the highest index written is 84. Entries in the gaps
    /// between groups are never written and keep whatever text the scene gives them.
    /// </summary>
    public Text[] titleText;
    /// <summary>
    /// Needs at least as many entries as fishInfo, and also at least 80 plus the length of
    /// attackFishInfo; otherwise the stat loops index past its end.
    /// </summary>
    public Text[] rightStatsInfo;
    /// <summary>
    /// Like titleText, this must reach index 84. Only the grouped slots are written here.
    /// </summary>
    public Text[] leftStatsInfo;


    // Use this for initialization
    void Start () {
        // Only an exact Korean match selects the Korean texts; every other language falls through
        // to English. The check runs once in Start, so a language change while the scene is
        // running is not reflected until the component starts again.
        if (Application.systemLanguage == SystemLanguage.Korean)
        {
            // The first group covers slots 0 to 6. The English branch writes exactly the same
            // indices, so adding or moving a fish means editing both branches.
            titleText[0].text = "피라미";
            titleText[1].text = "빙어";
            titleText[2].text = "갈겨니";
            titleText[3].text = "흰동가리";
            titleText[4].text = "수마트라";
            titleText[5].text = "샤페";
            titleText[6].text = "노랑넙치";


            // The second group starts at slot 20, which leaves slots 7 to 19 untouched by the name
            // texts.
            titleText[20].text = "잉어";
            titleText[21].text = "향어";
            titleText[22].text = "나비고기";
            titleText[23].text = "금붕어";
            titleText[24].text = "복어";
            titleText[25].text = "가자미";
            titleText[26].text = "롱노즈 버터플라이";
            titleText[27].text = "엔젤피쉬";
            titleText[28].text = "쓰레드핀 버터플라이";
            titleText[29].text = "블루탱";
            titleText[30].text = "고도비";
            titleText[31].text = "광대쥐치";
            titleText[32].text = "옐로우탱";
            titleText[33].text = "디스커스";
            titleText[34].text = "카퍼밴드";


            // The third group covers slots 50 to 58.
            titleText[50].text = "구피";
            titleText[51].text = "테트라";
            titleText[52].text = "타이탄 블루탱";
            titleText[53].text = "플라캇";
            titleText[54].text = "대형쥐치";
            titleText[55].text = "골든 엔젤";
            titleText[56].text = "몰리";
            titleText[57].text = "루바르";
            titleText[58].text = "아로와나";


            // The fourth group covers slots 70 to 76.
            titleText[70].text = "고등어";
            titleText[71].text = "청어";
            titleText[72].text = "부시리";
            titleText[73].text = "대방어";
            titleText[74].text = "돗돔";
            titleText[75].text = "참다랑어";
            titleText[76].text = "실러캔스";


            // Titles 80 to 84 share their indices with the rightStatsInfo slots that are filled
            // from attackFishInfo in the second stat loop below.
            titleText[80].text = "피라냐";
            titleText[81].text = "파쿠";
            titleText[82].text = "타이거 피쉬";
            titleText[83].text = "골리앗타이거 피쉬";
            titleText[84].text = "베히모스";






            // Builds one three-line stat block per non-null controller at the same index. For
            // example, moveSpeed 2, fuelValue 5 and scoreValue 10 at index 3 produce "2m/s", then
            // the healing line with 5, then the score line with 10 in rightStatsInfo[3], using the
            // Korean labels.
            for (int i = 0; i < fishInfo.Length; i++)
            {
                // Null entries are skipped, so their stat Text keeps its scene text rather than
                // throwing.
                if (fishInfo[i] != null)
                {
                    rightStatsInfo[i].text = "이동속도 : "+ fishInfo[i].moveSpeed + "m/s\n치유량 : " + fishInfo[i].fuelValue + "\n획득점수 : " + fishInfo[i].scoreValue;
                }
            }

            // Runs after the first loop. If fishInfo were long enough to reach slot 80, the
            // attack-fish stats would overwrite those slots.
            for(int i = 0; i < attackFishInfo.Length; i++)
            {
                if (attackFishInfo[i] != null)
                {
                    // The 80 offset places attackFishInfo[2] in rightStatsInfo[82], next to
                    // titleText[82] and leftStatsInfo[82].
                    rightStatsInfo[80 + i].text = "이동속도 : " + attackFishInfo[i].moveSpeed + "m/s\n치유량 : "
                        + attackFishInfo[i].fuelValue + "\n획득점수 : " + attackFishInfo[i].scoreValue;
                }
            }

            // Effect descriptions and their numbers (reuse time, multiplier, recovery, percentage)
            // are hard-coded literals and are not read from any controller, so changing a gameplay
            // value does not update the book text.
            leftStatsInfo[0].text = "출전효과 : 사용시 일정시간동안 생명이 닳지 않습니다.\n재사용시간 : 60";
            leftStatsInfo[1].text = "출전효과 : 작살을 더 크게 만들어줍니다.\n상승량 : 1.4배";
            leftStatsInfo[2].text = "출전효과 : 사용시 바다에 존재하는 모든 방해요소를 제거시킵니다.\n재사용시간 : 45";
            leftStatsInfo[3].text = "출전효과 : 사용시 미끼를 사용하여 순간 물고기를 다량으로 등장시킵니다.\n재사용시간 : 80";
            leftStatsInfo[4].text = "출전효과 : 지속적으로 하트를 제공해줍니다.\n하트당 회복량 : 2";
            leftStatsInfo[5].text = "출전효과 : 항해 후 물고기 판매총액을 증가시켜 줍니다.\n증가량 : 35%";
            leftStatsInfo[6].text = "출전효과 : 사용시 일정시간동안 생명이 닳지 않습니다.\n재사용시간 : 30";

            leftStatsInfo[20].text = "출전효과 : 지속적으로 하트를 제공해줍니다.\n하트당 회복량 : 1";
            leftStatsInfo[21].text = "출전효과 : 항해 후 물고기 판매총액을 증가시켜 줍니다.\n증가량 : 20%";
            leftStatsInfo[22].text = "출전효과 : 사용시 미끼를 사용하여 순간 물고기를 다량으로 등장시킵니다.\n재사용시간 : 70";
            leftStatsInfo[23].text = "출전효과 : 작살을 더 크게 만들어줍니다.\n상승량 : 1.5배";
            leftStatsInfo[24].text = "출전효과 : 사용시 고래를 소환하여 화면에 있는 모든 물고기를 잡습니다.\n재사용시간 : 300";
            leftStatsInfo[25].text = "출전효과 : 사용시 일정시간동안 생명이 닳지 않습니다.\n재사용시간 : 40";
            leftStatsInfo[26].text = "출전효과 : 지속적으로 하트를 제공해줍니다.\n하트당 회복량 : 3";
            leftStatsInfo[27].text = "출전효과 : 항해 후 물고기 판매총액을 증가시켜 줍니다.\n증가량 : 40%";
            leftStatsInfo[28].text = "출전효과 : 사용시 일정시간동안 생명이 닳지 않습니다.\n재사용시간 : 35";
            leftStatsInfo[29].text = "출전효과 : 작살을 더 크게 만들어줍니다.\n상승량 : 1.8배";
            leftStatsInfo[30].text = "출전효과 : 사용시 바다에 존재하는 모든 방해요소를 제거시킵니다.\n재사용시간 : 30";
            leftStatsInfo[31].text = "출전효과 : 사용시 미끼를 사용하여 순간 물고기를 다량으로 등장시킵니다.\n재사용시간 : 50";
            leftStatsInfo[32].text = "출전효과 : 사용시 고래를 소환하여 화면에 있는 모든 물고기를 잡습니다.\n재사용시간 : 200";
            leftStatsInfo[33].text = "출전효과 : 지속적으로 하트를 제공해줍니다.\n하트당 회복량 : 4";
            leftStatsInfo[34].text = "출전효과 : 사용시 바다에 존재하는 모든 방해요소를 제거시킵니다.\n재사용시간 : 18";

            leftStatsInfo[50].text = "출전효과 : 항해 후 물고기 판매총액을 증가시켜 줍니다.\n증가량 : 30%";
            leftStatsInfo[51].text = "출전효과 : 사용시 일정시간동안 생명이 닳지 않습니다.\n재사용시간 : 30";
            leftStatsInfo[52].text = "출전효과 : 사용시 고래를 소환하여 화면에 있는 모든 물고기를 잡습니다.\n재사용시간 : 240";
            leftStatsInfo[53].text = "출전효과 : 사용시 바다에 존재하는 모든 방해요소를 제거시킵니다.\n재사용시간 : 20";
            leftStatsInfo[54].text = "출전효과 : 지속적으로 하트를 제공해줍니다.\n하트당 회복량 : 5";
            leftStatsInfo[55].text = "출전효과 : 항해 후 물고기 판매총액을 증가시켜 줍니다.\n증가량 : 80%";
            leftStatsInfo[56].text = "출전효과 : 사용시 바다에 존재하는 모든 방해요소를 제거시킵니다.\n재사용시간 : 14";
            leftStatsInfo[57].text = "출전효과 : 사용시 일정시간동안 생명이 닳지 않습니다.\n재사용시간 : 20";
            leftStatsInfo[58].text = "출전효과 : 사용시 고래를 소환하여 화면에 있는 모든 물고기를 잡습니다.\n재사용시간 : 85";

            leftStatsInfo[70].text = "출전효과 : 작살을 더 크게 만들어줍니다.\n상승량 : 1.6배";
            leftStatsInfo[71].text = "출전효과 : 사용시 바다에 존재하는 모든 방해요소를 제거시킵니다.\n재사용시간 : 25";
            leftStatsInfo[72].text = "출전효과 : 사용시 미끼를 사용하여 순간 물고기를 다량으로 등장시킵니다.\n재사용시간 : 55";
            leftStatsInfo[73].text = "출전효과 : 사용시 일정시간동안 생명이 닳지 않습니다.\n재사용시간 : 26";
            leftStatsInfo[74].text = "출전효과 : 작살을 더 크게 만들어줍니다.\n상승량 : 2.3배";
            leftStatsInfo[75].text = "출전효과 : 지속적으로 하트를 제공해줍니다.\n하트당 회복량 : 8";
            leftStatsInfo[76].text = "출전효과 : 사용시 미끼를 사용하여 순간 물고기를 다량으로 등장시킵니다.\n재사용시간 : 30";

            // The slots from 80 describe the automatic catch, and the waiting time falls by 2 per
            // slot, from 20 at slot 80 to 12 at slot 84.
            leftStatsInfo[80].text = "출전효과 : 자동으로 물고기를 잡아옵니다.\n대기시간 : 20";
            leftStatsInfo[81].text = "출전효과 : 자동으로 물고기를 잡아옵니다.\n대기시간 : 18";
            leftStatsInfo[82].text = "출전효과 : 자동으로 물고기를 잡아옵니다.\n대기시간 : 16";
            leftStatsInfo[83].text = "출전효과 : 자동으로 물고기를 잡아옵니다.\n대기시간 : 14";
            leftStatsInfo[84].text = "출전효과 : 자동으로 물고기를 잡아옵니다.\n대기시간 : 12";

        }
        else
        {
            // The English names use the same slot indices as the Korean branch so that each title
            // stays aligned with its stats and effect.
            titleText[0].text = "Minnow";
            titleText[1].text = "Smelt";
            titleText[2].text = "Dark Chub";
            titleText[3].text = "Clownfish";
            titleText[4].text = "Sumatra";
            titleText[5].text = "Serpae";
            titleText[6].text = "Golden Flatfish";


            titleText[20].text = "Carp";
            titleText[21].text = "Leather Carp";
            titleText[22].text = "Butterflyfish";
            titleText[23].text = "Goldfish";
            titleText[24].text = "Blowfish";
            titleText[25].text = "Flatfish";
            titleText[26].text = "Longnose Butterflyfish";
            titleText[27].text = "Angelfish";
            titleText[28].text = "Threadfin Butterflyfish";
            titleText[29].text = "Blue Tang";
            titleText[30].text = "Buenos Aires Tetra";
            titleText[31].text = "Clown Triggerfish";
            titleText[32].text = "Yellow Tang";
            titleText[33].text = "Discus";
            titleText[34].text = "Copperband";


            titleText[50].text = "Guppy";
            titleText[51].text = "Tetra";
            titleText[52].text = "Titan Blue Tang";
            titleText[53].text = "Plakat";
            titleText[54].text = "Titan Triggerfish";
            titleText[55].text = "Golden Angelfish";
            titleText[56].text = "Molly";
            titleText[57].text = "Luvar";
            titleText[58].text = "Arowana";


            titleText[70].text = "Mackerel";
            titleText[71].text = "Herring";
            titleText[72].text = "Goldstriped Amberjack";
            titleText[73].text = "Big Amberjack";
            titleText[74].text = "Striped Jewfish";
            titleText[75].text = "Bluefin Tuna";
            titleText[76].text = "Coelacanth";


            titleText[80].text = "Piranha";
            titleText[81].text = "Pacu";
            titleText[82].text = "Tigerfish";
            titleText[83].text = "Goliath Tigerfish";
            titleText[84].text = "Behemoth";






            // Same stat loop as the Korean branch, with English labels; the output has the same
            // three-line shape of speed, healing and score.
            for (int i = 0; i < fishInfo.Length; i++)
            {
                if (fishInfo[i] != null)
                {
                    rightStatsInfo[i].text = "Speed : " + fishInfo[i].moveSpeed + "m/s\nAmount of Healing : " + fishInfo[i].fuelValue + "\nScore : " + fishInfo[i].scoreValue;
                }
            }

            // Uses the same 80 + i offset as the Korean branch, so both languages fill identical
            // slots.
            for (int i = 0; i < attackFishInfo.Length; i++)
            {
                if (attackFishInfo[i] != null)
                {
                    rightStatsInfo[80 + i].text = "Speed : " + attackFishInfo[i].moveSpeed + "m/s\nAmount of Healing : "
                        + attackFishInfo[i].fuelValue + "\nScore : " + attackFishInfo[i].scoreValue;
                }
            }


            // These English effect texts must stay index-aligned with the Korean ones. A slot
            // written in only one branch would show scene text in the other language.
            leftStatsInfo[0].text = "Entry Effect : You do not lose life for a certain period of time.\nReuse Time : 60";
            leftStatsInfo[1].text = "Entry Effect : Makes the harpoon bigger.\nmultiplied by 1.4";
            leftStatsInfo[2].text = "Entry Effect : Removes all obstacles in the sea when in use.\nReuse Time : 45";
            leftStatsInfo[3].text = "Entry Effect : using bait and spawns a lot of fish.\nReuse Time : 80";
            leftStatsInfo[4].text = "Entry Effect : Continues to provide life.\nRecovery per heart : 2";
            leftStatsInfo[5].text = "Entry Effect : Increase the total amount of fish sales after sailing.\nIncrease : 35%";
            leftStatsInfo[6].text = "Entry Effect : You do not lose life for a certain period of time.\nReuse Time : 30";

            leftStatsInfo[20].text = "Entry Effect : Continues to provide life.\nRecovery per heart : 1";
            leftStatsInfo[21].text = "Entry Effect : Increase the total amount of fish sales after sailing.\nIncrease : 20%";
            leftStatsInfo[22].text = "Entry Effect : using bait and spawns a lot of fish.\nReuse Time : 70";
            leftStatsInfo[23].text = "Entry Effect : Makes the harpoon bigger.\nmultiplied by 1.5";
            leftStatsInfo[24].text = "Entry Effect : Summons whales to catch all the fish on screen when in use.\nReuse Time : 300";
            leftStatsInfo[25].text = "Entry Effect : You do not lose life for a certain period of time.\nReuse Time : 40";
            leftStatsInfo[26].text = "Entry Effect : Continues to provide life.\nRecovery per heart : 3";
            leftStatsInfo[27].text = "Entry Effect : Increase the total amount of fish sales after sailing.\nIncrease : 40%";
            leftStatsInfo[28].text = "Entry Effect : You do not lose life for a certain period of time.\nReuse Time : 35";
            leftStatsInfo[29].text = "Entry Effect : Makes the harpoon bigger.\nmultiplied by 1.8";
            leftStatsInfo[30].text = "Entry Effect : Removes all obstacles in the sea when in use.\nReuse Time : 30";
            leftStatsInfo[31].text = "Entry Effect : using bait and spawns a lot of fish.\nReuse Time : 50";
            leftStatsInfo[32].text = "Entry Effect : Summons whales to catch all the fish on screen when in use.\nReuse Time : 200";
            leftStatsInfo[33].text = "Entry Effect : Continues to provide life.\nRecovery per heart : 4";
            leftStatsInfo[34].text = "Entry Effect : Removes all obstacles in the sea when in use.\nReuse Time : 18";

            leftStatsInfo[50].text = "Entry Effect : Increase the total amount of fish sales after sailing.\nIncrease : 30%";
            leftStatsInfo[51].text = "Entry Effect : You do not lose life for a certain period of time.\nReuse Time : 30";
            leftStatsInfo[52].text = "Entry Effect : Summons whales to catch all the fish on screen when in use.\nReuse Time : 240";
            leftStatsInfo[53].text = "Entry Effect : Removes all obstacles in the sea when in use.\nReuse Time : 20";
            leftStatsInfo[54].text = "Entry Effect : Continues to provide life.\nRecovery per heart : 5";
            leftStatsInfo[55].text = "Entry Effect : Increase the total amount of fish sales after sailing.\nIncrease : 80%";
            leftStatsInfo[56].text = "Entry Effect : Removes all obstacles in the sea when in use.\nReuse Time : 14";
            leftStatsInfo[57].text = "Entry Effect : You do not lose life for a certain period of time.\nReuse Time : 20";
            leftStatsInfo[58].text = "Entry Effect : Summons whales to catch all the fish on screen when in use.\nReuse Time : 85";

            leftStatsInfo[70].text = "Entry Effect : Makes the harpoon bigger.\nmultiplied by 1.6";
            leftStatsInfo[71].text = "Entry Effect : Removes all obstacles in the sea when in use.\nReuse Time : 25";
            leftStatsInfo[72].text = "Entry Effect : using bait and spawns a lot of fish.\nReuse Time : 55";
            leftStatsInfo[73].text = "Entry Effect : You do not lose life for a certain period of time.\nReuse Time : 26";
            leftStatsInfo[74].text = "Entry Effect : Makes the harpoon bigger.\nmultiplied by 2.3";
            leftStatsInfo[75].text = "Entry Effect : Continues to provide life.\nRecovery per heart : 8";
            leftStatsInfo[76].text = "Entry Effect : using bait and spawns a lot of fish.\nReuse Time : 30";

            // Mirrors the Korean automatic-catch slots 80 to 84, with the same waiting times of
            // 20, 18, 16, 14 and 12.
            leftStatsInfo[80].text = "Entry Effect : It catches fish automatically.\nwaiting time : 20";
            leftStatsInfo[81].text = "Entry Effect : It catches fish automatically.\nwaiting time : 18";
            leftStatsInfo[82].text = "Entry Effect : It catches fish automatically.\nwaiting time : 16";
            leftStatsInfo[83].text = "Entry Effect : It catches fish automatically.\nwaiting time : 14";
            leftStatsInfo[84].text = "Entry Effect : It catches fish automatically.\nwaiting time : 12";
        }
    }
}
