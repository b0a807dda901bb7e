using UnityEngine;

public class CubeVolutionObj : MonoBehaviour {
    //判断是不是新生成的圆圈
    public const int CIRCLE_BIRTH_FRAME_GAP = 60;
    //y坐标移动速度
    public const float Y_SPEED = 3.0f;
    //圆圈自动增加的透明度
    public const float ALPHA_SPEED = 0.5f;
    //圆圈的层级，暂时没用到
    public const int SPRITE_DEPTH = 16;
    //大小设置
    public const int VOLUTION_IN_START_SIZE = 100;
    public const int VOLUTION_IN_SCALE_SPEED = 25;
    public const int VOLUTION_OUT_SCALE_SPEED = 25;
    int _frameIndex;

    public bool volutionInFlag = true;
    //这两个变量可以在inspector设定颜色
    public Color inColor = new Color(0, 0, 1.0f, 1.0f);
    public Color outColor = new Color(0, 1.0f, 0, 1.0f);

	// Use this for initialization
	
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        //判断是不是新生成的圆圈
        if (_frameIndex % CIRCLE_BIRTH_FRAME_GAP == 0)
        {
            //从预实例中生成一个圆圈
            GameObject circle = UnityEngine.Object.Instantiate(GameEngine.GetInstance().volutionCirclePrefab) as GameObject;
            // Parented with local position zero so the circle centres on this object.
            circle.transform.parent = transform;
            circle.transform.localPosition = new Vector3(0, 0, 0);
            //如果是进化，加VolutionInCircleScript脚本
            if (volutionInFlag)
            {
                VolutionInCircleScript tempVolutionInCircleScript = circle.AddComponent<VolutionInCircleScript>() as VolutionInCircleScript;
            }
            //如果是退化，加VolutionOutCircleScript脚本
            else
            {
                VolutionOutCircleScript tempVolutionOutCircleScript = circle.AddComponent<VolutionOutCircleScript>() as VolutionOutCircleScript;
            }
            
        }
        _frameIndex++;
	}
}
