/// <summary>
/// One score of the ranking, as the web api takes and gives it.
/// </summary>
public class ScoreModel {
	public string Name { get; set; }
	public int Points { get; set; }
	public int ShipId { get; set; }
}
