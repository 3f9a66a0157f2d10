/// <summary>A god slot of the deck, locked as a card slot is.</summary>
public class TapGodEdit : TapCardEdit {
}
