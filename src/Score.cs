/*
 * Tracks the current and best score and pushes both to the GUIManager text. In mode 0 the score is
 * time since Begin plus added bonuses, and the best is a saved int where higher wins. In bonus
 * modes the score comes from SetScore, shows with three decimals, and the best is a saved string
 * where lower wins. Create must run first, since it finds the GUIManager and player and loads the
 * best; then Begin, Perform each frame, and EndGame at the end.
 */
using UnityEngine;

public class Score : MonoBehaviour
{
    private string scoreKey = "score";
    float score;
    float gameStartTimer;
    float scoreBonuses;
    float bestScore;
    GUIManager guiManager;
    public int bonusMode;

    bool active = true;

    PlayerD p;

    public void Create()
    {
        // A LevelEnd object in the scene stops Perform from updating, unless a bonus mode below
        // turns it back on.
        if (GameObject.Find("LevelEnd") != null)
        {
            active = false;
        }

        if (bonusMode > 0)
        {
            active = true;
            // Each bonus mode keeps its own saved best; mode 4 reads and writes key score4.
            scoreKey += bonusMode.ToString();
        }
        guiManager = GameObject.Find("GUIManager").GetComponent<GUIManager>();
        p = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerD>();
        guiManager.ScoreText(string.Empty);
        if (bonusMode == 0)
        {
            BestScore();
        }
        Reset();

        guiManager.SetBestScoreText(bestScore.ToString());
        if (bonusMode > 0)
        {
            BestBonusScore();
            // A best of 100 or more, including the 1000 used when nothing is saved, shows as
            // Infinity.
            if (bestScore < 100)
            {
                guiManager.SetBestScoreText(bestScore.ToString("0.000"));
            }
            else
            {
                guiManager.SetBestScoreText("Infinity");
            }
        }
    }

    public void Perform()
    {
        if (!active)
        {
            return;
        }
        if (bonusMode > 0)
        {
            guiManager.ScoreText(score.ToString("0.000"));
        }
        else
        {
            // Begin at 10 s, now 25 s and 3 in bonuses gives a score of 18.
            score = Time.time - gameStartTimer + scoreBonuses;
            guiManager.ScoreText(ScoreString());
        }
        // Only the label changes here; bestScore itself is updated in EndGame.
        if (score > bestScore && bonusMode == 0)
        {
            guiManager.SetBestScoreText("New Best Score!");
        }
    }

    public void Begin()
    {
        gameStartTimer = Time.time;
    }

    public void Reset()
    {
        score = 0;
        scoreBonuses = 0.0f;
        if (ScoreString() != "0")
        {
            guiManager.ScoreText(ScoreString());
        }
        if (bonusMode > 0)
        {
            guiManager.ScoreText(score.ToString("0.000"));
        }
    }

    public void SetScore(float f)
    {
        score = f;
    }

    string ScoreString()
    {
        // The cast truncates, so 18.9 shows as 18.
        return ((int)score).ToString();
    }

    public void EndGame()
    {
        if (bonusMode == 0)
        {
            SaveScore((int)score);
        }
        guiManager.ScoreText(ScoreString());
        // SaveScore has already run in mode 0, so the stored int passed here includes this run;
        // GetInt gives 0 when the key is missing.
        guiManager.PlayToEnd(ScoreString(), bonusMode > 0 ? PlayerPrefs.GetString(scoreKey) : PlayerPrefs.GetInt(scoreKey).ToString());
        if (score > bestScore && bonusMode == 0)
        {
            guiManager.SetBestScoreText(ScoreString());
            bestScore = score;
        }
        else if (score < bestScore && bonusMode == 4 && p.Won())
        {
            SaveBonusEatingScore(score);
            guiManager.SetBestScoreText(score.ToString("0.000"));
            bestScore = score;
        }
    }

    public void AddToScore(float f)
    {
        scoreBonuses += f;
    }

    void BestScore()
    {
        if (PlayerPrefs.HasKey(scoreKey))
        {
            bestScore = PlayerPrefs.GetInt(scoreKey);
        }
        else
        {
            bestScore = 0;
        }
    }
    void BestBonusScore()
    {
        if (PlayerPrefs.HasKey(scoreKey))
        {
            bestScore = float.Parse(PlayerPrefs.GetString(scoreKey));
        }
        else
        {
            // With nothing saved the best starts at 1000, so a winning run below it counts as a
            // new record.
            bestScore = 1000;
        }
    }
    void SaveBonusEatingScore(float score)
    {
        if (PlayerPrefs.HasKey(scoreKey))
        {
            // Only a lower time replaces the stored one.
            if (score < float.Parse(PlayerPrefs.GetString(scoreKey)))
            {
                PlayerPrefs.SetString(scoreKey, score.ToString("0.000"));
            }
        }
        else
        {
            PlayerPrefs.SetString(scoreKey, score.ToString("0.000"));
        }
        PlayerPrefs.Save();
    }
    void SaveScore(int score)
    {
        if (PlayerPrefs.HasKey(scoreKey))
        {
            // Only a higher int replaces the stored one.
            if (score > PlayerPrefs.GetInt(scoreKey))
            {
                PlayerPrefs.SetInt(scoreKey, score);
            }
        }
        else
        {
            PlayerPrefs.SetInt(scoreKey, score);
        }
        PlayerPrefs.Save();
    }
}
