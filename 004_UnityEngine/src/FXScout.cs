/*
 * Shows a scouting sphere that follows the owner's position and grows toward twice the skill's
 * damage radius. Start sets the lifetime of its own AnimationParameter and of a hidden child's to
 * Duration and tints both materials. If the owner is not the local player's plane, the sphere
 * faces the shot camera.
 */
using UnityEngine;

public class FXScout : FXBase 
{
    float radiusFifth;
    float radiusCurr;
    bool show;
    Transform shotTransform;

    // Use this for initialization  启动
    void Start()
    {
        shotTransform = transform.Find(CommonParams.SCOUT_TNT);

        radiusFifth = skillConfig.DamageRadius * 2;

        AnimationParameter parnetAnimationParameter = transform.GetComponent<AnimationParameter>();
        parnetAnimationParameter.lifeTime = Duration;
        parnetAnimationParameter.TuneMaterialTintColor(gameObject.GetComponent<MeshRenderer>().material, AnimationParameter.ColorBlendMode.Multiply);

        AnimationParameter shotAnimationParameter = shotTransform.GetComponent<AnimationParameter>();
        shotAnimationParameter.lifeTime = Duration;
        shotAnimationParameter.TuneMaterialTintColor(shotTransform.gameObject.GetComponent<MeshRenderer>().material, AnimationParameter.ColorBlendMode.Multiply);

        shotTransform.gameObject.SetActive(false);

        show = (owner.GetComponent<Unit>().GetPlayerType() == PlaneType.self);
        if (!show)
        {
            transform.LookAt(CameraControl.GetShotCamera().transform);
        }
    }

    protected override void NormalUpdate(float progress, float relativeProgress)
    {
        base.NormalUpdate(progress, relativeProgress);

        // radiusCurr starts at 0. With a damage radius of 10 the goal is 20, and at
        // relativeProgress 0.5 a step from 0 reaches 10. At relativeProgress 1 it snaps to full
        // size.
        radiusCurr = Mathf.Lerp(radiusCurr, radiusFifth, relativeProgress);
        transform.localScale = new Vector3(radiusCurr, radiusCurr, radiusCurr);

        transform.position = owner.transform.position;
    }
}
