/// <summary>
/// Lazy singleton keeping state shared between screens.
/// </summary>
public class GolobaRuntime {
	
	private static GolobaRuntime _instance;
	
	private int _level;
	
	/**
	 * 默认构造函数
	 */
	private GolobaRuntime() {
		
	}
	
	public static GolobaRuntime GetInstance() {
		if (_instance == null) {
			_instance = new GolobaRuntime();
		}
		return _instance;
	}
	
		//进入战斗界面的当前关卡层次数
	public int Level {
		get { return _level; }
		set { _level = value; }
	}
	
	
}
