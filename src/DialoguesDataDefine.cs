/// <summary>
/// One dialogue record with ID, Item_ID, text and TalkLabel; ToString joins all four fields into
/// one labelled line.
/// </summary>
public class DialoguesDataDefine
{
    public int ID;
    public int Item_ID;  	// ID
    public string Dialogues;
    public int TalkLabel;

    public override string ToString()
    {
        return string.Format("ID: {0},Item_ID: {1},Dialogues: {2},TalkLabel: {3}"
        , ID, Item_ID, Dialogues, TalkLabel);
    }
}
