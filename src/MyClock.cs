using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts the time left down and shows it in the Text on its own GameObject. is_time_finished is
/// set once when the count reaches zero; reset starts a new count.
/// </summary>
public class MyClock : MonoBehaviour
{
    // the time the scene starts with
    public int minutes;
    public int seconds;
    public bool is_time_finished;
    private float time_left;

    void Start()
    {
        reset(minutes, seconds);
    }

    void Update()
    {
        if (time_left > 0)
        {
            time_left -= Time.deltaTime;
            if (time_left <= 0)
            {
                time_left = 0;
                is_time_finished = true;
            }
            show_time();
        }
    }

    public void reset(int min, int sec)
    {
        time_left = min * 60 + sec;
        is_time_finished = false;
        show_time();
    }

    void show_time()
    {
        int left = (int)System.Math.Ceiling(time_left);
        transform.GetComponent<Text>().text = (left / 60) + ":" + (left % 60).ToString("00");
    }
}
