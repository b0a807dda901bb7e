/*
 * Shows energy shield hits at random points 52 units from the centre, spaced by random pauses of
 * under one second each.
 */
using UnityEngine;

public class PreviewEnergyShield : Preview
{
	public FxEnergyShield Shield;
		
	private float _timeRest;
	
	void Update()
	{
		_timeRest -= Time.deltaTime;
		if (_timeRest <= 0f)
		{
			_timeRest += Random.value;
			
			Shield.SetHitPoint(Random.onUnitSphere*52f);
		}
	}

}
