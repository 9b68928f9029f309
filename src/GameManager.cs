/// <summary>
/// Game state shared by the scripts. A plain singleton, as Preferences is, so it outlives scene loads:
/// isBackLevelSelection is set in CarSelection and read in MainMenu.
/// </summary>
public class GameManager
{
	private static GameManager _instance;

	public bool isStart;
	public bool isBackLevelSelection;
	public bool isWalkingStart;
	public bool isToturialComplete;
	public bool isChecked;
	public bool isGeneral;
	public bool isGameOver;
	public bool isLevelComplete;
	public int objectiveCount;
	public int startCount;
	public string GeneralText;

	public static GameManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new GameManager();
			}

			return _instance;
		}
	}
}
