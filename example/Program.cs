// The start: plays the engine's part (loads scenes, steps frames, delivers touches, collisions and
// app messages) for a short fixed session, printing what a player would see.
using System;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// Used for components that the built scenes create once each, such as GameMaster, Score and
    /// Diepoint.
    /// </summary>
    static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();
    /// <summary>
    /// Gives null when no object has the name or the object has no Text, so a missing label prints
    /// as empty text in the messages below.
    /// </summary>
    static string Text(string name) => GameObject.Find(name)?.GetComponent<Text>()?.text;

    static void Main()
    {
        // The scenes must be registered before LoadScene(0) can load the main menu, which is build
        // index 0.
        Scenes.Register();
        Host.LoadScene(0);
        Host.Focus(true);
        // The server time comes over the network (or this machine's clock when that fails).
        for (int i = 0; i < 500 && !EZ_Time.isReady; i++) { Host.Step(); System.Threading.Thread.Sleep(20); }
        Host.Seconds(1);
        Console.WriteLine($"== Main menu: '{Text("Label")}', '{Text("Start")}'");

        Find<ButtonMainMenu>().Play(true);
        Host.Seconds(1.2f);
        Console.WriteLine($"== Table selection: scene {UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex}");
        Find<GameMaster>().LevelLoad(1);
        Host.Seconds(3.2f);
        Console.WriteLine($"== Table 1, high score {Text("HighScore")}");
        if (Find<GameMaster>().helpPanel.activeSelf) Find<GameMaster>().HelpPanel();

        Diepoint dp = Find<Diepoint>();
        // A press near the lower right corner (90% of the width, 10% of the height) is held for
        // half a second and then released.
        Input.MouseDown(new Vector3(Screen.width * 0.9f, Screen.height * 0.1f, 0));
        Host.Seconds(0.5f);
        Input.MouseUp();
        Host.Step(2);
        Console.WriteLine($"Launch: ball velocity {dp.ball.GetComponent<Rigidbody2D>().velocity}");
        // Sends the spring's trigger exit for the ball by hand, because nothing else produces it.
        Host.Trigger(Find<Spring>().gameObject, dp.ball, "Exit");

        // Two touches, at x 100 and x 600, begin together and last three steps; SetTouches with no
        // arguments then clears them.
        Input.SetTouches(new Touch(new Vector2(100, 200), TouchPhase.Began), new Touch(new Vector2(600, 200), TouchPhase.Began));
        Host.Step(3);
        Input.SetTouches();
        Console.WriteLine($"Flippers: left up {GameObject.Find("FlipperLeft").GetComponent<Flipper2d>().isLeftScreenPressed}, right up {GameObject.Find("FlipperRight").GetComponent<Flipper2d>().isRightScreenPressed}");

        Score sc = Find<Score>();
        foreach (string bumper in new[] { "Bumper", "Bumper", "LetterBumper", "LetterBumper" })
        {
            // Each bumper is hit twice: the ball is put 0.4 units below it, the collision is sent
            // with an upward normal, and its exit follows one step later.
            dp.ball.transform.position = GameObject.Find(bumper).transform.position - new Vector3(0, 0.4f, 0);
            Host.Collide(GameObject.Find(bumper), dp.ball, Vector2.up);
            Host.Step();
            Host.Collide(GameObject.Find(bumper), dp.ball, Vector2.up, "Exit");
            Host.Seconds(0.6f);
        }
        Console.WriteLine($"Bumper: score {sc.score}, letters {Text("Pinball")}");

        // Drains the ball by moving it to y -8, below the Diepoint that Scenes puts at y -6. This
        // repeats until Score reports pause, or at most nine times (drain 1 to 9).
        for (int drain = 1; !sc.pause && drain < 10; drain++)
        {
            dp.ball.transform.position = new Vector3(0, -8, 0);
            Host.Step(2);
            Console.WriteLine($"Drain {drain}: reserve balls {Find<GameMaster>().numberBall}, extra ball '{Text("ExtraBall")}'");
        }
        Console.WriteLine($"Game over: top 10 {string.Join(", ", sc.heighScores)}; " +
            (GameObject.Find("RatePanel") ? "rate panel shown" : GameObject.Find("HighScorePanel") ? "results shown" : "no panel"));
        Host.Quit();
    }
}
