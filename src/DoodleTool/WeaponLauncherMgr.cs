/*
 * Fires an AI car's current weapon prop when a target qualifies. Init caches the car's Weapons and
 * GameCarFight components, takes the list of other cars, and registers SetProp so the manager
 * learns each new prop, its weapon type and its PropController. update, called per frame, readies
 * the prop. Invincibility fires with no target; a self-explosion weapon fires when a car is within
 * 4 units; other weapons fire when a car lies within mAttackAngle degrees of the car's forward
 * direction on the horizontal plane.
 */
using UnityEngine;
using System.Collections.Generic;

namespace DoodleTool
{
public class WeaponLauncherMgr
{
    public delegate void SetPropCallBack(GameObject prop);
    private GameCarFight mGameCarFight;
    private List<Transform> otherCars;
    private Transform transform;
    private Weapons mWeapons;
    private GameObject mWeapon;
    private PropController mPropController;
    Weapons.WeaponType mWeaponType;

    /// <summary>
    /// Half-width of the aiming cone in degrees. Vector2.Angle is unsigned, so a car counts whether
    /// it is to the left or the right.
    /// </summary>
    private float mAttackAngle = 5;
    
    public WeaponLauncherMgr(float attackAngle)
    {
        mAttackAngle = attackAngle;
    }
    private void SetProp(GameObject prop)
    {
        mWeapon = prop;
        mWeaponType = prop.GetComponent<Weapon>().weaponType;
        mPropController = prop.GetComponent<PropController>();
    }

    public void reset()
    {
        if (mWeaponType == Weapons.WeaponType.NO2)
        {
            if (mPropController != null)
            {
                // The cast assumes the controller on an NO2 prop is an AIN2O.
                AIN2O n2o= (AIN2O)mPropController;
                n2o.Stop();
            }
        }

    }

    public void Init(Transform carTransform)
    {
        transform = carTransform;
        mWeapons = transform.GetComponent<Weapons>();

        if (mGameCarFight == null)
        {
            mGameCarFight = transform.GetComponent<GameCarFight>();
        }

        otherCars = mGameCarFight.getOtherCars();

        // Props reach this manager only through this callback; before a prop is set, mWeapon and
        // mPropController stay null.
        mWeapons.AddSetPropCallBack(new SetPropCallBack(SetProp));

    }

    public void enter()
    {
    }

    public void update()
    {
        manageWeapons();
    }

    private Transform searchTarget()
    {
        
        // The first car in list order inside the cone is returned, not the nearest one.
        foreach (var other in otherCars)
        {
            Vector3 vTarget = other.position;
            Vector3 vSelf = transform.position;

            Vector3 v3 = vTarget - vSelf;
            Vector3 forward = transform.forward;
            float xzangle = Vector2.Angle(new Vector2(v3.x, v3.z), new Vector2(forward.x, forward.z));


            if(Mathf.Abs( xzangle)< mAttackAngle)
            {
                return other;
            }
        }
        return null;
    }

    private Transform searchExplosionTarget()
    {

        foreach (var other in otherCars)
        {
            Vector3 vTarget = other.position;
            Vector3 vSelf = transform.position;

            float distanceSqr = (vTarget-vSelf).sqrMagnitude;


            // 16 is 4 squared, so any car within 4 units in 3D qualifies; again the first in list
            // order wins.
            if (distanceSqr <= 16)
            {
                return other;
            }
        }
        return null;
    }
    private void manageWeapons()
    {
        // Nothing fires while the prop object is inactive.
        if (Weapons.WeaponType.None != this.mWeaponType && mWeapon.active)
        {
            if (this.mWeaponType == Weapons.WeaponType.Invincible)
            {
                mPropController.Ready(null, null);
                
            }
            else
            {
                Transform foundTarget = null;
                if (this.mWeaponType == Weapons.WeaponType.ExplosionSelf)
                {
                    foundTarget = searchExplosionTarget();
                }else
                {
                    foundTarget = searchTarget();
                }
                
                if (foundTarget != null)
                {
                    // The controller gets both this car and the target; Invincible passes null for
                    // both.
                    mPropController.Ready(transform, foundTarget);
                }
            }


        }
    }

}
}
