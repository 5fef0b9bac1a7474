/*
 * Runs a timed four-choice arithmetic quiz. It restores level, question position, score and
 * tallies from PlayerPrefs, then loads that level's questions from the DbHelper on the same object
 * and shows one question at a time on the question text and four option labels. Each option
 * handler compares its label text with the stored answer: a match adds 10 points, resets the clock
 * and moves on, while a mismatch subtracts 5, saves progress and ends the game. Update watches the
 * timer's MyClock and treats expiry like a wrong answer, apart from the false tally.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ArithmeticGameScript : MonoBehaviour {

    //Question text box
    public Transform question;
    //No of question in the level
    private int position;
    //current level
    private int level;
    //screen score
    private int score;
    // no of correct answer
    private int no_of_correct;
    //no of false answer
    private int no_of_false;

    // score board lables
    public Transform level_lable;
    public Transform correct_lable;
    public Transform falses_lable;
    public Transform score_lable;

    //Timer
    public Transform timer;
    //game over panel
    public Transform Panel;

    //option buttons
    public UnityEngine.UI.Text op1_button;
    public UnityEngine.UI.Text op2_button;
    public UnityEngine.UI.Text op3_button;
    public UnityEngine.UI.Text op4_button;
    //question array
    private List<Arithmetic_class> questions;

    /// <summary>
    /// Prefs must be read first, because the restored level picks which questions are fetched and
    /// the restored tallies fill the score panel.
    /// </summary>
    void Start()
    {
        read_from_prefs();
        update_score_panel();
        questions = transform.GetComponent<DbHelper>().getAllEquationQuestions(level);
        // A saved position past the end of the list is handled by show_question_in_ui, which moves
        // on to the next level.
        show_question_in_ui(position);
    }
	
	
	void Update ()
    {
		// A timeout costs 5 points but leaves no_of_false unchanged; progress is saved before the
		// game-over steps run.
		if(timer.gameObject.GetComponent<MyClock>().is_time_finished)
        {
            score = score - 5;
            write_back_to_prefs();
            update_score_panel();
            // The flag is cleared so that this timeout is not handled again on a later frame.
            timer.gameObject.GetComponent<MyClock>().is_time_finished = false;
            GameEnd();
            transform.gameObject.GetComponent<ArithmeticGameScript>().enabled = false;
        }
	}

    /// <summary>
    /// Checks the first option label against questions[position].Answer by string equality, so the
    /// label text must match the answer exactly. op2, op3 and op4 repeat this logic for their own
    /// labels.
    /// </summary>
    public void op1()
    {
        if (questions[position].Answer.Equals(op1_button.text))
        {

            // position is advanced before show_question_in_ui runs, so the next question is the
            // one displayed.
            position++;
            no_of_correct++;
            StartScreen.correct.Play();
            score = score + 10;
            timer.gameObject.GetComponent<MyClock>().reset(0,10);
            update_score_panel();
            show_question_in_ui(position);
        }
        else
        {
            // Tallies are updated before write_back_to_prefs so the saved values include this
            // miss.
            no_of_false++;
            score = score - 5;
            update_score_panel();
            write_back_to_prefs();
            GameEnd();
        }
    }

    public void op2()
    {
        if (questions[position].Answer.Equals(op2_button.text))
        {
            position++;
            no_of_correct++;
            StartScreen.correct.Play();
            timer.gameObject.GetComponent<MyClock>().reset(0, 10);
            score = score + 10;
            update_score_panel();
            show_question_in_ui(position);
        }
        else
        {
            no_of_false++;
            score = score - 5;
            update_score_panel();
            write_back_to_prefs();
            GameEnd();
        }
    }
    public void op3()
    {
        if (questions[position].Answer.Equals(op3_button.text))
        {
            position++;
            no_of_correct++;
            StartScreen.correct.Play();
            timer.gameObject.GetComponent<MyClock>().reset(0, 10);
            score = score + 10;
            update_score_panel();
            show_question_in_ui(position);
        }
        else
        {
            no_of_false++;
            score = score - 5;
            update_score_panel();
            write_back_to_prefs();
            GameEnd();
        }
    }
    public void op4()
    {
        if (questions[position].Answer.Equals(op4_button.text))
        {
            position++;
            no_of_correct++;
            StartScreen.correct.Play();
            timer.gameObject.GetComponent<MyClock>().reset(0, 10);
            score = score + 10;
            update_score_panel();
            show_question_in_ui(position);
        }
        else
        {
            no_of_false++;
            score = score - 5;
            update_score_panel();
            write_back_to_prefs();
            GameEnd();
        }
    }

    /// <summary>
    /// Example: on level 2 with 5 questions, a correct fifth answer makes pos 5, so the level sound
    /// plays, level becomes 3 and position becomes 0. If level 3 then returns an empty list, play
    /// wraps back to level 1.
    /// </summary>
    private void show_question_in_ui(int pos)
    {
        // An empty list restarts from level 1, question 0, and reloads.
        if(questions.Count == 0)
        {
            position = 0;
            level = 1;
            questions = transform.GetComponent<DbHelper>().getAllEquationQuestions(level);
            show_question_in_ui(position);
        }
        else if (pos < questions.Count)
        {
            question.gameObject.GetComponent<Text>().text = questions[pos].Question;
            op1_button.text = questions[pos].Op1;
            op2_button.text = questions[pos].Op2;
            op3_button.text = questions[pos].Op3;
            op4_button.text = questions[pos].Op4;
        }
        else
        {
            // Past the last question, level and position change before the reload, and the
            // recursive call shows question 0.
            StartScreen.level.Play();
            level++;
            position = 0;
            questions = transform.GetComponent<DbHelper>().getAllEquationQuestions(level);
            show_question_in_ui(position);
        }
    }

    void read_from_prefs()
    {
        // The defaults give a first run level 1 and zero for everything else.
        level = PlayerPrefs.GetInt("arithmetic_level", 1);
        position = PlayerPrefs.GetInt("arithmetic_question_no", 0);
        score = PlayerPrefs.GetInt("arithmetic_score", 0);
        no_of_correct = PlayerPrefs.GetInt("arithmetic_no_of_correct", 0);
        no_of_false = PlayerPrefs.GetInt("arithmetic_no_of_false", 0);
    }

    void write_back_to_prefs()
    {
        // These keys must stay identical to those in read_from_prefs, or saved progress will not
        // be restored.
        PlayerPrefs.SetInt("arithmetic_level", level);
        PlayerPrefs.SetInt("arithmetic_question_no", position);
        PlayerPrefs.SetInt("arithmetic_score", score);
        PlayerPrefs.SetInt("arithmetic_no_of_correct",no_of_correct);
        PlayerPrefs.SetInt("arithmetic_no_of_false", no_of_false);
    }

    void update_score_panel()
    {
        level_lable.gameObject.GetComponent<Text>().text = level.ToString();
        correct_lable.gameObject.GetComponent<Text>().text = no_of_correct.ToString();
        falses_lable.gameObject.GetComponent<Text>().text = no_of_false.ToString();
        score_lable.gameObject.GetComponent<Text>().text = score.ToString();        
    }

    private void GameEnd()
    {
        Ads_Script.current.ShowFullScreenAd();
        StartScreen.wrong.Play();
        // Disabling this component stops Update from polling the clock. The revealed Panel is the
        // only visible game-over cue.
        transform.gameObject.GetComponent<ArithmeticGameScript>().enabled = false;
        Panel.gameObject.SetActive(true);
    }

    public void back_to_menu()
    {
        // Loads the scene by name, without saving progress first.
        SceneManager.LoadScene("GameSelect");
    }

}
