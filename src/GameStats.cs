/*
 * Keeps a single GameStats object alive across scene loads and destroys any duplicate. Start
 * copies the static replay and score counters into its fields, and SavePlayer writes them back.
 */
using UnityEngine;

[System.Serializable]
public class GameStats : MonoBehaviour
{
    public static GameStats Instance;
    public int Replays;
    public int Score;

    void Awake()
    {
        if (Instance == null)
        {
            DontDestroyOnLoad(gameObject);
            Instance = this;
        }
        else if (Instance != this)
        {
            Destroy(gameObject);
        }
    }

    void Start()
    {
        Replays = ReplayCounter.replay;
        Score = ScoreManager.score;
    }

    public void SavePlayer()
    {
        ReplayCounter.replay = Replays;
        ScoreManager.score = Score;
    }
}
