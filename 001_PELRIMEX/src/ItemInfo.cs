/// <summary>
/// Mutable pair of a text and a number; the parameterless constructor starts from an empty string
/// and zero through Reset.
/// </summary>
public sealed class ItemInfo {
    private string text;
    private int number;

    public ItemInfo() {
        Reset();
    }

    public ItemInfo(string text, int number) {
        this.text = text;
        this.number = number;
    }

    /// <summary>
    /// Can also be called later to clear a reused instance.
    /// </summary>
    public void Reset() {
        text = string.Empty;
        number = 0;
    }

    public string GetText() {
        return text;
    }

    public void SetText(string value) {
        text = value;
    }

    public int GetNumber() {
        return number;
    }

    public void SetNumber(int value) {
        number = value;
    }
}
