/*
 * Fetches leaderboard rows over HTTP and posts scores as form fields, each in its own coroutine.
 * Fetched rows go into a TextMeshPro text. JsonHelper first wraps the fetched JSON array so
 * JsonUtility can read it, and DisplayLeaderboard rebuilds the text from scratch each time.
 * Pressing A in any frame starts a new fetch.
 */
using UnityEngine;
using UnityEngine.Networking;
using TMPro;
using System.Collections;

[System.Serializable]
public class LeaderboardEntry
{
    public string username;
    public int score;
}

public static class JsonHelper
{
    public static T[] FromJson<T>(string json)
    {
        // JsonUtility cannot read a top-level array, so the text becomes the "array" field of
        // Wrapper: [{"username":"a","score":3}] turns into {"array":[{"username":"a","score":3}]}.
        Wrapper<T> wrapper = JsonUtility.FromJson<Wrapper<T>>("{\"array\":" + json + "}");
        return wrapper.array;
    }

    [System.Serializable]
    private class Wrapper<T>
    {
        public T[] array;
    }
}
public class LeaderboardManager : MonoBehaviour
{
    public TextMeshProUGUI leaderboardText;

    public void DisplayLeaderboard(LeaderboardEntry[] entries)
    {
        // Cleared first so a repeated fetch replaces the list instead of appending to it.
        leaderboardText.text = "";
        foreach (var entry in entries)
        {
            leaderboardText.text += string.Format("Username: {0} - Score: {1}\n", entry.username, entry.score);
        }
    }




    string leaderboardUrl = "http://localhost:3000/leaderboard";
    string submitScoreUrl = "http://localhost:3000/submit-score";



    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            GetLeaderboard();
        }
    }

    public void SubmitScore(string username, int score)
    {
        StartCoroutine(PostScore(username, score));
    }

    IEnumerator PostScore(string username, int score)
    {
        WWWForm form = new WWWForm();
        form.AddField("username", username);
        form.AddField("score", score);

        // The using block disposes the request once the coroutine resumes and finishes with it.
        using (UnityWebRequest www = UnityWebRequest.Post(submitScoreUrl, form))
        {
            yield return www.SendWebRequest();

            // Only connection and protocol errors are logged as failures; every other result takes
            // the success branch.
            if (www.result == UnityWebRequest.Result.ConnectionError || www.result == UnityWebRequest.Result.ProtocolError)
            {
                Debug.LogError(www.error);
            }
            else
            {
                Debug.Log("Score submitted successfully: " + www.downloadHandler.text);
            }
        }
    }

    public void GetLeaderboard()
    {
        StartCoroutine(FetchLeaderboard());
    }

    IEnumerator FetchLeaderboard()
    {
        using (UnityWebRequest www = UnityWebRequest.Get(leaderboardUrl))
        {
            yield return www.SendWebRequest();

            if (www.result == UnityWebRequest.Result.ConnectionError || www.result == UnityWebRequest.Result.ProtocolError)
            {
                Debug.LogError(www.error);
            }
            else
            {
                string json = www.downloadHandler.text;
                Debug.Log("Leaderboard Data: " + json);
                LeaderboardEntry[] entries = JsonHelper.FromJson<LeaderboardEntry>(json);
                DisplayLeaderboard(entries);
            }
        }
    }
}
