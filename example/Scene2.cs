/*
 * Builds scene 2, the online table: a camera with the two online GUI scripts, and a "GameBoard"
 * object that parents four player seats, a "Play Card" holder with the 32 cards, a card back, the
 * trump card and four score cards. Sprite gives an object's renderer a blank sprite with the given
 * name and returns the object so calls can be nested. Place positions an object and then parents
 * it to the board.
 */
using UnityEngine;

public static partial class Scenes
{
    /// <summary>Scene 2, the online game: the lobby and the table on the camera; the table's objects under "GameBoard", hidden until a room connects.</summary>
    static void Online()
    {
        GameObject camera = Assets.Object("Main Camera", typeof(Camera), typeof(RaceGui), typeof(MainMenuGui));
        camera.transform.position = new Vector3(0, 0, -10);
        GameObject board = Sprite(Assets.Object("GameBoard", typeof(SpriteRenderer), typeof(HideOnStart), typeof(VirtualPlay)), "GameBoard");
        Vector3[] seats = { new Vector3(0f, -2.4f, 0f), new Vector3(4.2f, 0f, 0f), new Vector3(0f, 2.4f, 0f), new Vector3(-4.2f, 0f, 0f) };
        for (int i = 0; i < 4; i++)
        {
            // All four seats use one sprite name; the seats go bottom, right, top, left.
            GameObject player = Sprite(Assets.Object("Player" + (i + 1), typeof(SpriteRenderer), typeof(CarController)), "Player");
            player.transform.position = seats[i];
            player.transform.parent = board.transform;
        }
        GameObject deck = new GameObject("Play Card");
        deck.transform.parent = board.transform;
        int order = 0;
        foreach (string suit in new[] { "c", "d", "h", "s" })
        {
            foreach (string rank in new[] { "j", "9", "1a", "10", "k", "q", "8", "7" })
            {
                GameObject card = Sprite(Assets.Object(suit + rank, typeof(SpriteRenderer), typeof(RaceCard)), suit + rank);
                // Orders run 0 to 31, suit by suit in c, d, h, s order and rank order within each
                // suit.
                card.GetComponent<SpriteRenderer>().sortingOrder = order++;
                // Every card starts off the table at (10, 10, -20).
                card.transform.position = new Vector3(10f, 10f, -20f);
                card.transform.parent = deck.transform;
            }
        }
        Place(Sprite(Assets.Object("CardBack", typeof(SpriteRenderer)), "BackCard"), board, 0.7f, 0f);
        Place(Sprite(Assets.Object("Tram Card", typeof(SpriteRenderer), typeof(TrumpControl)), "BackCard"), board, -1.2f, 0.5f);
        Place(Sprite(Assets.Object("h6", typeof(SpriteRenderer)), "h6"), board, 2.6f, -0.6f);
        // h6 and s6 share one spot and d6 and c6 another, so each pair lies stacked.
        Place(Sprite(Assets.Object("s6", typeof(SpriteRenderer)), "s6"), board, 2.6f, -0.6f);
        Place(Sprite(Assets.Object("d6", typeof(SpriteRenderer)), "d6"), board, -2.6f, 0.6f);
        Place(Sprite(Assets.Object("c6", typeof(SpriteRenderer)), "c6"), board, -2.6f, 0.6f);
    }

    static void Place(GameObject go, GameObject parent, float x, float y)
    {
        // Setting the parent afterwards keeps the world position, so x and y are world
        // coordinates, not offsets from the board.
        go.transform.position = new Vector3(x, y, 0f);
        go.transform.parent = parent.transform;
    }

    static GameObject Sprite(GameObject go, string sprite)
    {
        go.GetComponent<SpriteRenderer>().sprite = Assets.Blank<Sprite>(sprite);
        return go;
    }
}
