/*
 * Builds scene 1, the single-player table, from blank assets: a camera with the screen and menu
 * scripts, the background, the trump card, four score cards, three computer seat models, an arrow,
 * and a "Play Card" object whose children are the 32 cards. One array of four back sprites is made
 * first and handed through Backs to the trump control, every score control and every card control,
 * so all of them hold the same four sprite objects. Backs sets the fields by reflection, so each
 * control given to it needs public fields spriteImage1 to spriteImage4.
 */
using System;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>Scene 1, the game against three computer seats.</summary>
    static void SinglePlayer()
    {
        // Made once here and shared, the way one imported asset is referenced by many objects.
        Sprite[] backs = { Assets.Blank<Sprite>("back1"), Assets.Blank<Sprite>("back2"), Assets.Blank<Sprite>("back3"), Assets.Blank<Sprite>("back4") };

        GameObject camera = Assets.Object("Main Camera", typeof(Camera), typeof(Screen_Resolation), typeof(Maingui));
        camera.transform.position = new Vector3(0, 0, -10);
        // The names "Background" and "Tram Card" matter: Card_suffling.Start looks both objects up
        // with GameObject.Find.
        Assets.Object("Background", typeof(SpriteRenderer), typeof(AudioSource), typeof(Background_change));
        GameObject trump = Assets.Object("Tram Card", typeof(SpriteRenderer), typeof(AudioSource), typeof(Tram_control));
        trump.transform.position = new Vector3(-5.5f, 3, 0);
        Backs(trump.GetComponent<Tram_control>(), backs);
        foreach (string name in new[] { "h6", "s6", "c6", "d6" })
        {
            // The h6 and s6 score cards get Point_card_control; c6 and d6 get Point_t2_control.
            Type control = name == "h6" || name == "s6" ? typeof(Point_card_control) : typeof(Point_t2_control);
            GameObject score = Assets.Object(name, typeof(SpriteRenderer), typeof(AudioSource), control);
            score.GetComponent<SpriteRenderer>().sprite = Assets.Blank<Sprite>(name);
            // Backs runs after Object has filled the control, so it replaces any blanks Fill put
            // into the spriteImage fields with the shared backs.
            Backs(score.GetComponent(control), backs);
        }
        Type[] emotions = { typeof(Emotion_2), typeof(Emotion_3), typeof(Emotion_4) };
        Vector3[] seats = { new Vector3(7.2f, 1.6f, 0), new Vector3(3, 4, 0), new Vector3(-7.2f, 1.6f, 0) };
        // Seats 2, 3 and 4 get models zpmodel-2 to zpmodel-4, placed right, top and left, with
        // Emotion_2 to Emotion_4 in the same order.
        for (int i = 0; i < 3; i++)
            Assets.Object("zpmodel-" + (i + 2), typeof(SpriteRenderer), emotions[i]).transform.position = seats[i];
        GameObject arrow = Assets.Object("arrow", typeof(SpriteRenderer), typeof(arrow_control), typeof(HideOnStart));
        arrow.GetComponent<SpriteRenderer>().sprite = Assets.Blank<Sprite>("arrow");

        // Last, so that its windows lie above the others'.
        GameObject deck = Assets.Object("Play Card", typeof(Card_suffling), typeof(Play), typeof(Save), typeof(AudioSource));
        foreach (char suit in "cdhs")
        {
            // Four suits of eight ranks give 32 cards with names of two or three characters, such
            // as "cj" or "h10"; Card_suffling tells cards from other children by a name shorter
            // than four characters.
            foreach (string rank in new[] { "j", "9", "1a", "10", "k", "q", "8", "7" })
            {
                string name = suit + rank;
                // The card is built by hand, not with Assets.Object, so that the deck sprites are
                // set before Fill runs and Fill leaves them alone.
                GameObject card = new GameObject(name);
                card.transform.parent = deck.transform;
                card.transform.position = new Vector3(0.6f, 0, 0);
                SpriteRenderer face = card.AddComponent<SpriteRenderer>();
                face.sprite = Assets.Blank<Sprite>(name);
                // The card is already parented, so childCount includes it: orders run 0 to 31 in
                // creation order, "cj" 0 up to "s7" 31.
                face.sortingOrder = deck.transform.childCount - 1;
                card.AddComponent<AudioSource>();
                Control control = card.AddComponent<Control>();
                control.card_deck2 = Assets.Blank<Sprite>(name + " deck2");
                control.card_deck3 = Assets.Blank<Sprite>(name + " deck3");
                control.card_deck4 = Assets.Blank<Sprite>(name + " deck4");
                Backs(control, backs);
                Assets.Fill(control);
            }
        }
    }

    /// <summary>The four card backs, shared as Unity's assets are: the game keeps the second in spriteImage3 and the third in spriteImage2.</summary>
    static void Backs(Component c, Sprite[] backs)
    {
        // GetField returns null for a missing field name and the SetValue call then fails, so all
        // four fields must exist on the control.
        int[] field = { 1, 3, 2, 4 };
        for (int i = 0; i < 4; i++) c.GetType().GetField("spriteImage" + field[i]).SetValue(c, backs[i]);
    }
}
