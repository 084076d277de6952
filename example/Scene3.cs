/*
 * Builds scene 3: a camera, a lobby object with ConnectDevices, and "GameBoard" carrying
 * GameControl, the game GUI, a NetworkView and the table: 32 cards under "Play Card" plus the
 * trump, back and four score cards. The NetworkView is pointed at GameControl. Unlike scene 2, the
 * side objects do not get blanks of their own but all share the one sprite held in
 * GameControl.BackCard.
 */
using UnityEngine;

public static partial class Scenes
{
    /// <summary>Scene 3, "BluetoothGame": the lobby, and the table on "GameBoard", hidden until a game is up.</summary>
    static void BluetoothGame()
    {
        Assets.Object("Main Camera", typeof(Camera)).transform.position = new Vector3(0, 0, -10);
        Assets.Object("Bluetooth Lobby", typeof(ConnectDevices));
        GameObject board = Assets.Object("GameBoard", typeof(SpriteRenderer), typeof(GameControl), typeof(Gui1), typeof(NetworkView), typeof(HideOnStart));
        GameControl gc = board.GetComponent<GameControl>();
        board.GetComponent<SpriteRenderer>().sprite = Assets.Blank<Sprite>("GameBoard");
        // The NetworkView synchronises the component it observes, which here is GameControl.
        board.GetComponent<NetworkView>().observed = gc;

        // The cards, in the same child order on every device: suit by suit, in rank order.
        GameObject cards = new GameObject("Play Card");
        cards.transform.parent = board.transform;
        int order = 0;
        foreach (char suit in "cdhs")
        {
            foreach (string rank in new[] { "j", "9", "1a", "10", "k", "q", "8", "7" })
            {
                GameObject card = Assets.Object(suit + rank, typeof(SpriteRenderer), typeof(Playing));
                card.GetComponent<SpriteRenderer>().sprite = Assets.Blank<Sprite>(suit + rank);
                card.GetComponent<SpriteRenderer>().sortingOrder = order++;
                // Cards start off the table at (10, 10, -20).
                card.transform.position = new Vector3(10, 10, -20);
                card.transform.parent = cards.transform;
            }
        }
        // BackCard is read after Assets.Object has run Fill on GameControl, so an empty field has
        // already been given a blank by then.
        Place(board, Assets.Object("Tram Card", typeof(SpriteRenderer), typeof(TrumpCard)), gc.BackCard, -1.5f, 0.9f);
        Place(board, Assets.Object("CardBack", typeof(SpriteRenderer)), gc.BackCard, 0.7f, 0);
        Place(board, Assets.Object("h6", typeof(SpriteRenderer)), gc.BackCard, 2.6f, -0.6f);
        // h6 and s6 share one spot and d6 and c6 another.
        Place(board, Assets.Object("s6", typeof(SpriteRenderer)), gc.BackCard, 2.6f, -0.6f);
        Place(board, Assets.Object("d6", typeof(SpriteRenderer)), gc.BackCard, -2.6f, 0.6f);
        Place(board, Assets.Object("c6", typeof(SpriteRenderer)), gc.BackCard, -2.6f, 0.6f);
    }

    /// <summary>
    /// Differs from scene 2's Place by its parameters, so both overloads live in the one partial
    /// class.
    /// </summary>
    static void Place(GameObject board, GameObject go, Sprite sprite, float x, float y)
    {
        go.GetComponent<SpriteRenderer>().sprite = sprite;
        go.transform.position = new Vector3(x, y, 0);
        go.transform.parent = board.transform;
    }
}
