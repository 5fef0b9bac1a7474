using UnityEngine;

/// <summary>
/// The start screen's script. It hands the three sounds its scene gives it to the games through
/// the static fields.
/// </summary>
public class StartScreen : MonoBehaviour
{
    public static AudioSource correct;
    public static AudioSource wrong;
    public static AudioSource level;

    public AudioSource correct_sound;
    public AudioSource wrong_sound;
    public AudioSource level_sound;

    void Awake()
    {
        correct = correct_sound;
        wrong = wrong_sound;
        level = level_sound;
    }
}
