// Stand-in for the UniClipboard plugin (system clipboard access from Unity): keeps the text in memory and prints
// what is copied to the player's output.
public static class UniClipboard
{
    static string text = "";

    public static void SetText(string str) { text = str ?? ""; UnityEngine.Debug.Write("Clipboard", text); }

    public static string GetText() { return text; }
}
