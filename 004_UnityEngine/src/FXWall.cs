/*
 * Spawns a wall that turns toward its owner, slides 4 units forward and grows to the skill's
 * diameter during the begin phase, then shrinks in the end phase. Each update scans BattleRoom's
 * aircraft list by index against a parallel m_items array. An attackable aircraft heading the same
 * way as the wall is flagged while in the slab on the wall's negative side. If it then crosses to
 * the positive side during the playing state, it is burned, sparked and buffed. Enemy-team effects
 * in front of the wall are buffed too, each only once. CleanUp stops any sparks still running.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Runtime.CompilerServices;
using Protocols;

public class FXWall : FXBase
{
    /// <summary>
    /// Per-aircraft crossing state. frontBuffed means the aircraft is in the approach slab, and
    /// backBuffed means it has already been buffed for crossing.
    /// </summary>
    struct WallItem
    {
        public bool frontBuffed;
        public bool backBuffed;
        public float frontDistance;
    }

    /// <summary>
    /// Full wall size, twice DamageRadius. m_curScale starts at 0 and grows toward it.
    /// </summary>
    private float m_maxScale;
    private float m_curScale;
    private Material m_material;
    private WallItem[] m_items;
    /// <summary>
    /// Turns world offsets into the wall's local axes. The Vector2 conversion drops z, leaving
    /// in-plane width (x) and height (y).
    /// </summary>
    private Quaternion m_invRot;
    private Vector3 m_endPos;
    /// <summary>
    /// Effects already buffed by this wall, so each one is buffed at most once.
    /// </summary>
    private List<FXBase> m_bulletProcessedList;
    /// <summary>
    /// Entry 0 drives the begin tint and entry 1 the end tint.
    /// </summary>
    private AnimationParameter[] m_paramList;
    [MethodImpl(MethodImplOptions.NoInlining)]void Start() {
        ReplaceMaterial(gameObject);

        m_bulletProcessedList = new List<FXBase>();

        m_maxScale = skillConfig.DamageRadius * 2f;

        transform.LookAt(owner.transform.position);

        m_endPos = transform.position + transform.forward * 4f;

        m_paramList = GetComponents<AnimationParameter>();

        // One slot per aircraft at spawn time. Indices must keep matching m_aircraftsUnsorted
        // afterwards.
        m_items = new WallItem[Singleton<BattleRoom>.Instance.m_aircraftsUnsorted.Count];

        m_material = gameObject.GetComponent<MeshRenderer>().material;

        m_invRot = Quaternion.Inverse(transform.rotation);

        // This reverses which side counts as front in the update checks. m_endPos and m_invRot
        // were already taken from the earlier facing.
        if (owner is Keeper) {
            transform.forward *= -1f;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]protected override void OnBeginAnimUpdateStart() {
        base.OnBeginAnimUpdateStart();
        
        m_paramList[0].lifeTime = skillConfig.BeginTime / 1000f;
        m_paramList[0].TuneMaterialTintColor(m_material, AnimationParameter.ColorBlendMode.Multiply);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]protected override void BeginAnimUpdate(float progress, float relativeProgress) {
        // Lerps from the current position, so the wall eases in and lands on m_endPos when
        // progress is 1.
        transform.position = Vector3.Lerp(transform.position, m_endPos, progress);

        m_curScale = Mathf.Lerp(m_curScale, m_maxScale, relativeProgress);
        transform.localScale = Vector3.one * m_curScale;

        // Runs the crossing and bullet checks while the wall is still growing. NormalUpdate
        // ignores its arguments.
        NormalUpdate(0f, 0f);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]protected override void NormalUpdate(float progress, float relativeProgress) {
        m_material.mainTextureOffset += new Vector2(0.1f, 0.1f) * Time.smoothDeltaTime; 

        List<Aircraft> list = Singleton<BattleRoom>.Instance.m_aircraftsUnsorted;

        for(int i = 0; i < list.Count; i++)
        {
            // Aircraft that can't be attacked lose both flags, so a later crossing starts from
            // scratch.
            if (false == list[i].IsAttackableBy(owner, true, false)) {
                if (m_items[i].frontBuffed) {
                    m_items[i].frontBuffed = false;
                }

                if (m_items[i].backBuffed) {
                    m_items[i].backBuffed = false;
                }

                continue;
            }

            Vector3 dir = list[i].transform.position - transform.position;
            float distFromWall = Vector3.Dot(dir, transform.forward);
            Vector2 posFromWall = m_invRot * dir;

            // The crossing buff fires only for an aircraft first flagged on the negative side and
            // now on the positive side. backBuffed stays set, so it fires once per aircraft per
            // wall.
            if (m_items[i].frontBuffed && distFromWall > 0 && m_items[i].backBuffed == false && m_state == State.playing)
            {
                m_items[i].backBuffed = true;

                list[i].StartBurning(Color.red);

                list[i].StartSparks(-1f);

                Apply(list[i], true, EResultMask.EMASK_BUFF_SELF);
            }

            // The region is same heading, |x| under half the size, |y| under two-thirds of that,
            // and depth under the size. With m_curScale 10 that means |x| < 5 and |y| < 3.335. A
            // crossed aircraft usually stays inside, so its sparks continue until it leaves.
            if (Vector3.Dot(transform.forward, list[i].transform.forward) > 0f
                && Mathf.Abs(posFromWall.x) < m_curScale / 2f && Mathf.Abs(posFromWall.y) < m_curScale / 2f * 0.667f
                && distFromWall < m_curScale)
            {
                // The flag is set only in the slab between -m_curScale and 0.
                if (m_items[i].frontBuffed == false && distFromWall < 0 && distFromWall > -m_curScale)
                {
                    m_items[i].frontBuffed = true;
                }
            }
            else 
            {
                // Leaving the region clears the approach flag and ends the sparks.
                if (m_items[i].frontBuffed)
                {
                    m_items[i].frontBuffed = false;
                    list[i].StopSparks();
                }
            }
        }

        // buff the bullet
        foreach (Entity e in Entity.AllEntities) {
            if (e is FXBase) {
                FXBase fx = e as FXBase;

                if (fx.owner.TeamID == owner.TeamID)
                    continue;

                Vector3 offset = fx.transform.position - transform.position;
                float frontDist = Vector3.Dot(offset, transform.forward);
                Vector2 posPlane = m_invRot * offset;

                // Same region test as for aircraft, but only on the positive side of the wall.
                if (Vector3.Dot(transform.forward, fx.transform.forward) > 0f
                    && Mathf.Abs(posPlane.x) < m_curScale / 2f && Mathf.Abs(posPlane.y) < m_curScale / 2f * 0.667f
                    && frontDist < m_curScale && frontDist > 0f) {
                    if (m_state != State.playing)
                        continue;

                    if (m_bulletProcessedList.Contains(fx))
                        continue;

                    m_bulletProcessedList.Add(fx);
                    Apply(fx, true, EResultMask.EMASK_BUFF_SELF);
                }
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]protected override void OnEndAnimUpdateStart() {
        base.OnEndAnimUpdateStart();

        m_paramList[1].lifeTime = skillConfig.EndTime / 1000f;
        m_paramList[1].TuneMaterialTintColor(m_material, AnimationParameter.ColorBlendMode.Multiply);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]protected override void EndAnimUpdate(float progress, float relativeProgress) {
        // Shrinks toward zero, so the region test narrows along with the visible wall.
        m_curScale = Mathf.Lerp(m_curScale, 0f, relativeProgress);
        transform.localScale = Vector3.one * m_curScale;
        
        // Keeps the texture scrolling and region tracking running, so aircraft leaving the region
        // still have their sparks stopped.
        NormalUpdate(1f, 1f);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]protected override void CleanUp() {
        List<Aircraft> list = Singleton<BattleRoom>.Instance.m_aircraftsUnsorted;
        // Indexes the live aircraft list by m_items, which assumes the list is still at least as
        // long.
        for (int i = 0; i < m_items.Length; i++)
        {
            if (m_items[i].frontBuffed)
            {
                list[i].StopSparks();
                m_items[i].frontBuffed = false;
            }
        }
    }
}
