/*
 * Plays whole scenes through Host the way a player would. Each test opens a scene with Host.Start,
 * sends the same lines the console takes, and reads labels, panels and box colours through
 * Host.Find. Host, Engine and PlayerPrefs are static, so state left by one test carries into the
 * next. The constructor clears saved prefs, and the attribute below keeps tests from overlapping.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in and the prefs are one per run, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so every test starts without a saved game.
    /// </summary>
    public GameTests()
    {
        PlayerPrefs.DeleteAll();
    }

    /// <summary>
    /// Throws if the current scene has no object of that name.
    /// </summary>
    static string Text(string name) => Host.Find(name).GetComponent<Text>().text;

    static Color Box(int k) => Host.Find("gridbox").transform.GetChild(k).GetComponent<Image>().color;

    // Taps the option that holds the right answer of the question on screen, or one that doesn't.
    static void Answer(bool right)
    {
        var db = new DbHelper();
        // Finds the question on screen among the equation rows of levels 1 to 3. Then it taps the
        // first option whose text equals the answer, or the first one that does not.
        var answer = Enumerable.Range(1, 3).SelectMany(level => db.getAllEquationQuestions(level)).First(q => q.Question == Text("question")).Answer;
        Host.Run(new[] { "op1", "op2", "op3", "op4" }.First(op => (Text(op) == answer) == right));
    }

    // Reads the boxes as they light up one at a time, then waits until the taps are on.
    static List<int> Sequence(int count)
    {
        var order = new List<int>();
        while (order.Count < count)
        {
            // Boxes that turn blue during the same 0.1 s (3 frames) are added in index order.
            order.AddRange(Enumerable.Range(0, 9).Where(k => Box(k) == Color.blue && !order.Contains(k)));
            Host.Run("wait 0.1");
        }
        Host.Run("wait 0.6");
        return order;
    }

    [Fact]
    public void Menu_shows_the_instruction_opens_the_chosen_game_and_goes_home()
    {
        Host.Start("GameSelect");
        Assert.False(Host.Find("TipPanel").activeSelf);

        // operator_game is tapped first, so the checks below show that the later choice decides
        // the description and the game.
        Host.Run("operator_game");
        Host.Run("simplicity_game");
        Assert.Equal("Solve Equation And Choose The Right Option", Text("description"));
        Assert.True(Host.Find("TipPanel").activeSelf);
        Host.Run("gotit");
        Assert.Equal("SimplicityGame", Host.scene);
        Assert.Equal("7 + 5 = ?", Text("question"));

        Host.Run("back_to_menu");
        // UnfollowGame has no scripts here, so Open sets its name but leaves no script. Start must
        // then rebuild the menu.
        Host.Run("unfollow_game");
        Host.Run("gotit");
        Assert.Equal("UnfollowGame", Host.scene);

        Host.Start("GameSelect");
        Host.Run("home");
        Assert.Equal("MainScreen", Host.scene);
    }

    [Fact]
    public void Right_answer_scores_and_shows_the_next_question_with_a_fresh_clock()
    {
        Host.Start("SimplicityGame");
        // 3 s off the 10 s clock leaves 0:07.
        Host.Run("wait 3");
        Assert.Equal("0:07", Text("timer"));

        Answer(true);

        Assert.Equal("9 - 4 = ?", Text("question"));
        Assert.Equal("10", Text("score"));
        Assert.Equal("1", Text("correct"));
        Assert.Equal("0:10", Text("timer"));
        Assert.False(Host.Find("Panel").activeSelf);
    }

    [Fact]
    public void Wrong_answer_ends_the_round_and_the_saved_game_resumes()
    {
        Host.Start("SimplicityGame");
        Answer(true);
        // After one right answer, a wrong one leaves 10 - 5 = 5.
        Answer(false);

        Assert.Equal("5", Text("score"));
        Assert.Equal("1", Text("falses"));
        Assert.True(Host.Find("Panel").activeSelf);
        // Waiting past the clock adds no time penalty once the round has ended.
        Host.Run("wait 11");
        Assert.Equal("5", Text("score"));

        // Reopening the game resumes the saved question and counts.
        Host.Run("back_to_menu");
        Host.Run("simplicity_game");
        Host.Run("gotit");
        Assert.Equal("9 - 4 = ?", Text("question"));
        Assert.Equal("5", Text("score"));
        Assert.Equal("1", Text("correct"));
        Assert.Equal("1", Text("falses"));
    }

    [Fact]
    public void Running_out_of_time_costs_five_points_once_and_saves()
    {
        Host.Start("SimplicityGame");
        // At 9.9 s the clock has not run out, so no penalty yet.
        Host.Run("wait 9.9");
        Assert.False(Host.Find("Panel").activeSelf);

        Host.Run("wait 1");
        Assert.Equal("0:00", Text("timer"));
        Assert.Equal("-5", Text("score"));
        Assert.True(Host.Find("Panel").activeSelf);
        // The penalty is taken once, then kept in arithmetic_score.
        Host.Run("wait 11");
        Assert.Equal("-5", Text("score"));
        Assert.Equal(-5, PlayerPrefs.GetInt("arithmetic_score", 0));
    }

    [Fact]
    public void Past_the_last_question_the_level_goes_up_and_past_the_last_level_back_to_one()
    {
        // Starts on the third and last level-1 question, so one right answer moves on to level 2's
        // first question.
        PlayerPrefs.SetInt("arithmetic_question_no", 2);
        Host.Start("SimplicityGame");
        Answer(true);
        Assert.Equal("18 + 27 = ?", Text("question"));
        Answer(true);
        Assert.Equal("2", Text("level"));

        // Level 3 is the last with equation rows (level 4 is empty in DbHelperTests), so passing
        // its end wraps back to level 1's first question.
        PlayerPrefs.SetInt("arithmetic_level", 3);
        Host.Start("SimplicityGame");
        Answer(true);
        Assert.Equal("7 + 5 = ?", Text("question"));
        Answer(true);
        Assert.Equal("1", Text("level"));
    }

    [Fact]
    public void Boxes_tapped_in_the_order_shown_score_and_twenty_sequences_raise_the_level()
    {
        Host.Start("FollowGame");
        // Tapping the first lit box while the sequence is still showing is not counted as a fault.
        Host.Run("box" + (Enumerable.Range(0, 9).First(k => Box(k) == Color.blue) + 1) + "_click");
        Assert.Equal("0", Text("falses"));

        for (int round = 1; round <= 20; round++)
        {
            var order = Sequence(3);
            Assert.Equal(3, Enumerable.Range(0, 9).Count(k => Box(k) == Color.blue));
            foreach (int k in order)
                Host.Run("box" + (k + 1) + "_click");
            Assert.All(order, k => Assert.Equal(Color.green, Box(k)));
            // In round 1 the finished sequence is tapped again, and the score still rises by only
            // 10.
            if (round == 1)
                foreach (int k in order)
                    Host.Run("box" + (k + 1) + "_click");
            // 1.1 s lets the next round start.
            Host.Run("wait 1.1");
            Assert.Equal((round * 10).ToString(), Text("score"));
            Assert.Equal(round.ToString(), Text("correct"));
        }
        Assert.Equal("1", Text("level"));
        // After twenty rounds the next sequence has four boxes while the level label reads 1.
        Assert.Equal(4, Sequence(4).Count);
    }

    [Fact]
    public void Wrong_tap_turns_red_and_ends_and_saves_after_a_moment()
    {
        Host.Start("FollowGame");
        var order = Sequence(3);
        int wrong = Enumerable.Range(0, 9).First(k => k != order[0]);

        Host.Run("box" + (wrong + 1) + "_click");
        Assert.Equal(Color.red, Box(wrong));
        // A second wrong tap leaves the penalty at -5.
        Host.Run("box" + (Enumerable.Range(0, 9).Last(k => k != order[0]) + 1) + "_click");
        Assert.Equal("-5", Text("score"));
        Assert.False(Host.Find("Panel").activeSelf);

        // The panel appears only after the 0.7 s wait, and the score and fault count are saved
        // under the follow_ keys.
        Host.Run("wait 0.7");
        Assert.True(Host.Find("Panel").activeSelf);
        Assert.Equal(-5, PlayerPrefs.GetInt("follow_score", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("follow_no_of_false", 0));
    }
}
