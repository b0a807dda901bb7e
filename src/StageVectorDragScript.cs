using UnityEngine;

/// <summary>
/// Forwards presses on the grid to the parent StageTopGridScript so the snapping pauses while the
/// user drags.
/// </summary>
public class StageVectorDragScript : MonoBehaviour
{
	private void OnPress(bool p)
	{
		this._pressed = p;
		this.topGridScript.NotifyStageVectorPressed(p);
	}

	private void Start()
	{
		this._vectorGrid = (base.GetComponent(typeof(UIGrid)) as UIGrid);
		// This must sit directly under the StageTopGridScript object. If not, the lookup gives
		// null and OnPress throws.
		this.topGridScript = (base.transform.parent.GetComponent(typeof(StageTopGridScript)) as StageTopGridScript);
	}

	private void Update()
	{
		if (this._pressed)
		{
			return;
		}
	}

	private UIGrid _vectorGrid;

	private StageTopGridScript topGridScript;

	private bool _pressed;
}
