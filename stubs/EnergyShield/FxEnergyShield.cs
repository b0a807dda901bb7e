/*
 * Stands in for the energy shield effect package (its Preview base and FxEnergyShield). There is
 * no drawing here, so the shield only keeps the last point it was hit at.
 */
using UnityEngine;

public class Preview : MonoBehaviour
{
}

public class FxEnergyShield : MonoBehaviour
{
    Vector3 _hitPoint;

    public void SetHitPoint(Vector3 point)
    {
        _hitPoint = point;
    }
}
