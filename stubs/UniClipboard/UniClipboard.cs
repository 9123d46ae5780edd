// Stand-in for the UniClipboard plugin (system clipboard access from Unity): keeps the text in memory.
public static class UniClipboard
{
    static string text = "";

    public static void SetText(string str) { text = str ?? ""; }

    public static string GetText() { return text; }
}
