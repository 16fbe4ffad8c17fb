/*
 * Turns points scored into a three-star progress display and, when the game is won, records the
 * level and animates the final score. CountStar adds each gain to the shared Contance.SCORE, fills
 * the ProgressStar image in bands set by Contance.SCORES, and lights each star, playing its sound
 * once. On a win it saves progress and slides scoreRibbon to the centre, and iTween's completion
 * callback starts a coroutine that counts the ribbon text up to the total.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class CountStarLevel : MonoBehaviour
{

    private int countScore;
    public Image ProgressStar;

    private DataLoader m_dataLoader;

    public GameObject star1;
    public GameObject star2;
    public GameObject star3;
    /// <summary>
    /// Each flag is set on the first time its star is reached, so the star sound does not replay on
    /// later gains.
    /// </summary>
    private bool s1, s2, s3;
    private void Awake()
    {
        m_dataLoader = Singleton<DataLoader>.Instance;
    }
    


    /// <summary>
    /// iTween calls this by name when the ribbon move finishes, so the count-up starts only after
    /// the slide.
    /// </summary>
    void callScore()
    {
        StartCoroutine(ScoreIncrease());
    }
    IEnumerator ScoreIncrease()
    {
        while (countScore < Contance.SCORE)
        {
            yield return new WaitForSeconds(0);
            // Counts 99 per step until within 500 of the total, then 9; with SCORE 1000 the text
            // runs 0, 99, up to 495, then 594, 603 and on, clamped at 1000.
            if (countScore < Contance.SCORE - 500) { countScore += 99; }
            else countScore += 9;
            if (countScore > Contance.SCORE) { countScore = Contance.SCORE; }
            Singleton<GamePlayController>.Instance.scoreRibbon.GetComponentInChildren<Text>().text = countScore.ToString();
        }
    }
    public void CountStar(int score)
    {
        Contance.SCORE += score;
        if (Contance.GAME_WIN)
        {
            if (Contance.NUMBER_LEVEL > m_dataLoader.UserProgress.LastLevel)
            {
                m_dataLoader.UserProgress.LastLevel = Contance.NUMBER_LEVEL;
                m_dataLoader.SaveUserProgress(null);
            }
            Singleton<GamePlayController>.Instance.scoreRibbon.SetActive(true);
            iTween.MoveTo(Singleton<GamePlayController>.Instance.scoreRibbon, iTween.Hash("position", new Vector3(0, Singleton<GamePlayController>.Instance.scoreRibbon.transform.position.y, 0), "time", 1f, "easetype", iTween.EaseType.easeInBack, "oncomplete", "callScore", "oncompletetarget", this.gameObject));

        }
        // The band is chosen from the new total, so a gain that crosses a threshold is scaled by
        // the higher band; with SCORES[0] at 1000, a 200-point gain below it adds 200/1000*0.35 =
        // 0.07 to the fill.
        if (Contance.SCORE < Contance.SCORES[0])
        {
            ProgressStar.fillAmount += ((float)score / Contance.SCORES[0] * (0.35f));
        }else if(Contance.SCORE <= Contance.SCORES[1])
        {
            star1.SetActive(true);
            if (!s1)
            {
                Singleton<SoundController>.Instance.effStarPlay();
                s1 = true;
            }
            ProgressStar.fillAmount += ( (float)score / (Contance.SCORES[1]- Contance.SCORES[0]) * 0.35f);
        }
        else if (Contance.SCORE <= Contance.SCORES[2])
        {
            ProgressStar.fillAmount += ((float)score / (Contance.SCORES[2] - Contance.SCORES[1]) * 0.3f);
            star2.SetActive(true);
            if (!s2)
            {
                Singleton<SoundController>.Instance.effStarPlay();
                s2 = true;
            }
        }
        else 
        {
            ProgressStar.fillAmount = 1;
            star3.SetActive(true);
            if (!s3)
            {
                Singleton<SoundController>.Instance.effStarPlay();
                s3 = true;
            }
        }
    }
}
