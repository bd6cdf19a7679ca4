/*
 * Steers an aircraft along a looping list of path node transforms by calling
 * AircraftControl.MoveTo every frame. Init stores the nodes and picks a per-aircraft offset slot,
 * and calcNextNode then chooses either an active item near the previous node to fly at or a target
 * point inside the next node's frame. Update handles an obstacle detour first, then a chosen item,
 * then the node target. Each arrival at a node moves nextNode forward or backward with wraparound
 * and calls calcNextNode again. StayAfterBattle schedules this component's removal.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;

public class FollowPath : MonoBehaviour
{
    int nextNode; // Index of current node.
    Vector3 vNextNodeTarget;  // Point to move to from current node.
    List<Transform> pathNodes; // The Node Array
    
    /// <summary>
    /// Per-node item lists, indexed in step with pathNodes; a null outer list disables item
    /// steering entirely, and a null inner list disables it for that node.
    /// </summary>
    List<List<Transform>> itemsOfPathNodes;
    
    Transform targetEnemy; // The item currently aimed at.

    bool bAvoiding; // Flag to see if we are flying around an obstacle.
    Vector3 pmPoint;  // Detour point around an obstacle.

    AircraftControl aircraftControl;
    /// <summary>
    /// Collider already found impossible to detour around; its forward hits are ignored so the
    /// detour search is not repeated against it every frame.
    /// </summary>
    Collider TargetedCollider;

    /// <summary>
    /// Only set for AI aircraft, so it stays 0 for the player and enemy weapon objects never count
    /// as blocking there.
    /// </summary>
    float minDistance;
    bool reverse;
    private bool bAlignedToItem = false;
    private float stayTime = 0;
    private int AILevel = 0;
    /// <summary>
    /// Starts false and Init can only narrow it to the player aircraft; it gates debug drawing and
    /// the pause on a failed detour.
    /// </summary>
    private bool followSelf = false;
    /// <summary>
    /// Picks one of the eight offset slots in calcNextNode, so AI aircraft with different Index
    /// values aim at different spots in a node.
    /// </summary>
    private int randomIndex = 0;

    /// <summary>
    /// Must run before Update, which dereferences aircraftControl. For AI, BasicMaxSpeed 100 and
    /// AILevel 5 give minDistance 100/2*5/10+10 = 35. Reverse combined with items is only logged,
    /// not rejected.
    /// </summary>
    public void Init(List<Transform> pathNodes, int nextNode,
        List<List<Transform>> itemsOfPathNodes = null, bool reverse = false)
    {
        aircraftControl = gameObject.GetComponent<AircraftControl>();
        this.pathNodes = pathNodes;
        this.nextNode = nextNode;
        this.reverse = reverse;
        
        if (this.reverse && itemsOfPathNodes != null)
        {
            Debug.LogError("Cruise quest can't reverse. ");
        }
        
        if (this.pathNodes == null || this.pathNodes.Count == 0)
        {
            Debug.LogError("Arrange for there to be path nodes. ");
            return;
        }

        this.itemsOfPathNodes = itemsOfPathNodes;

        if (aircraftControl.IsSelfPlayer())
        {
            AILevel = 0;
        }
        else
        {
            AILevel = MySceneManager.Inst().AI;
            minDistance = aircraftControl.BasicMaxSpeed / 2f * AILevel / 10f + 10f;
        }

        followSelf = followSelf && aircraftControl.IsSelfPlayer();

        if (aircraftControl.IsSelfPlayer())
        {
            randomIndex = 0;
        }
        else
        {
            randomIndex = aircraftControl.Index % 8;
        }

        calcNextNode();
    }

    public void SetPathStart(int start)
    {
        nextNode = start;
        targetEnemy = null;

        calcNextNode();
    }

    void Update()
    {
        if (pathNodes == null || pathNodes.Count == 0)
        {
            Debug.LogError("++++++++++++++++");
            return;
        }

        if (aircraftControl.IsDead())
            return;
        
        // A stayTime of 0 means no removal has been scheduled.
        if (stayTime > 0 && Time.time >= stayTime)
        {
            Destroy(this);
            return;
        }

        if (followSelf)
        {
            Vector3 b = pathNodes[nextNode].TransformPoint(new Vector3(0.5f, 0.5f, 0));
            Vector3 c = pathNodes[nextNode].TransformPoint(new Vector3(0.5f, -0.5f, 0));

            Vector3 d = pathNodes[nextNode].TransformPoint(new Vector3(-0.5f, -0.5f, 0));
            Vector3 e = pathNodes[nextNode].TransformPoint(new Vector3(-0.5f, 0.5f, 0));
            Debug.DrawLine(d, e, Color.blue);
            Debug.DrawLine(e, b, Color.blue);
            Debug.DrawLine(b, c, Color.blue);
            Debug.DrawLine(c, d, Color.blue);
        }

        if (!bAvoiding && aircraftControl.State == BattleState.Fly)
        {
            var forwardHit = aircraftControl.ForwardHitInfo;
            bool blocked = false;

            // Hits farther than half a second of travel at the current speed are ignored.
            // Colliders outside the weapon layer always block, while a weapon only blocks if an
            // enemy owns it, it is within minDistance, and the aircraft has no shield and no
            // invincibility.
            if (forwardHit.collider && forwardHit.collider != TargetedCollider &&
                forwardHit.distance < aircraftControl.Speed * 0.5f)
            {
                if (forwardHit.collider.gameObject.layer != GameLayers.WeaponLayer)
                {
                    blocked = true;
                }
                else
                {
                    bool isEnemy = false;
                    FXBase fxBase = forwardHit.collider.gameObject.GetComponentInParent<FXBase>();
                    if (fxBase)
                    {
                        isEnemy = aircraftControl.TeamID != fxBase.owner.TeamID;
                    }

                    if (isEnemy && forwardHit.distance < minDistance && aircraftControl.Shield <= 0f &&
                        !aircraftControl.HasState(BufferState.Invincible))
                    {
                        blocked = true;
                    }
                }
            }

            if (blocked)
            {
                // The sideways direction toward the next node, perpendicular to the heading. If
                // the node lies straight ahead, it normalises to zero and every candidate equals
                // the hit point.
                Vector3 side = pathNodes[nextNode].position - transform.position;
                side = Vector3.ProjectOnPlane(side, transform.forward);
                side.Normalize();

                for (int i = 0; i < 8; i++)
                {
                    // Rotates the side direction about the heading by 0, 90, 180 and 270 degrees
                    // at 5 units, then again at 10 units. For example, i = 5 gives 450 degrees
                    // (effectively 90) and radius 5*(5/4+1) = 10.
                    pmPoint = forwardHit.point +
                              Quaternion.AngleAxis(i * 90, transform.forward) * side * 5f * (i / 4 + 1);
                    Vector3 dir = (pmPoint - transform.position).normalized;
                    // A candidate is accepted when a ray toward it, reaching 10 units past the
                    // hit, meets nothing solid, bounding or weapon.
                    if (!Physics.Raycast(transform.position, dir, forwardHit.distance + 10f,
                            GameLayers.SolidMask | GameLayers.BoundMask | GameLayers.WeaponMask))
                    {
                        bAvoiding = true;
                        TargetedCollider = null;
                        break;
                    }
                }

                // With no clear candidate, the collider is remembered so later frames skip it, and
                // the aircraft keeps following its normal target.
                if (!bAvoiding)
                {
                    TargetedCollider = forwardHit.collider;
                    if (followSelf)
                    {
                        Debug.Log("################");
                        Debug.DrawLine(transform.position, forwardHit.point, Color.green, 0.1f);
                        Debug.DrawLine(transform.position, pmPoint, Color.red, 0.1f);
                        Time.timeScale = 0f;
                    }
                }
            }
        }

        if (bAvoiding)
        {
            if (followSelf)
                Debug.DrawLine(transform.position, pmPoint, Color.yellow);

            // Once MoveTo returns true, the detour ends and the node target is recomputed from the
            // new position.
            if (aircraftControl.MoveTo(pmPoint, 25, Vector3.zero))
            {
                bAvoiding = false;
                calcNextNode();
            }

            return;
        }

        if (targetEnemy)
        {
            if (followSelf)
                Debug.DrawLine(transform.position, targetEnemy.position, Color.blue);

            // Chasing ends when MoveTo returns true or the item is deactivated; either way the
            // next target is recomputed.
            if (aircraftControl.MoveTo(targetEnemy.position, 25f, targetEnemy.forward, 0.5f))
            {
                calcNextNode();
            }
            else if (!targetEnemy.gameObject.activeInHierarchy)
            {
                calcNextNode();
            }

            return;
        }

        if (followSelf)
            Debug.DrawLine(transform.position, vNextNodeTarget, !bAlignedToItem ? Color.white : Color.gray);

        // In reverse, the desired heading is the node's backward direction.
        if (aircraftControl.MoveTo(vNextNodeTarget, 25f, pathNodes[nextNode].forward * (reverse ? -1 : 1), 0.5f))
        {
            if (aircraftControl.State != BattleState.Fly)
                aircraftControl.RacePath.Progress();

            if (!reverse)
            {
                nextNode++;
                if (nextNode >= pathNodes.Count)
                {
                    nextNode = 0;
                }
            }
            else
            {
                nextNode--;
                if (nextNode < 0)
                {
                    nextNode = pathNodes.Count - 1;
                }
            }

            calcNextNode();
        }
    }
    
    /// <summary>
    /// First tries items of node nextNode-1; when nextNode is 0 there is no wrap, so that step is
    /// skipped. turnRatio compares the time to turn toward an item with the time to reach it. For
    /// example, 20 degrees at 100 deg/s takes 0.2 s, and 50 units at speed 100 take 0.5 s, giving
    /// 0.4, which is accepted. Items at an angle above 30 degrees or with a ratio above 0.7 are
    /// rejected, and the lowest ratio wins.
    /// </summary>
    private void calcNextNode()
    {
        targetEnemy = null;

        if (itemsOfPathNodes != null)
        {
            int prevNode = nextNode - 1;
            if (prevNode >= 0)
            {
                List<Transform> prevItems = itemsOfPathNodes[prevNode];
                if (prevItems != null)
                {
                    float minTurnRatio = float.PositiveInfinity;
                    foreach (Transform item in prevItems)
                    {
                        if (!item.gameObject.activeInHierarchy)
                            continue;

                        Vector3 toItem = item.position - transform.position;
                        float angle = Vector3.Angle(transform.forward, toItem);
                        float turnRatio = angle / aircraftControl.MaxRotateAngularVelocity.y /
                                          (toItem.magnitude / aircraftControl.Speed);

                        if (angle > 30f || turnRatio > 0.7f)
                            continue;

                        if (turnRatio < minTurnRatio)
                        {
                            minTurnRatio = turnRatio;
                            targetEnemy = item;
                        }
                    }

                    if (targetEnemy)
                        return;
                }
            }
        }

        // Offsets are in node-local units, where the node face spans -0.5 to 0.5 as in the debug
        // box.
        Vector3[] offsets = new Vector3[]
        {
            new Vector3(-0.125f, 0, 0), new Vector3(0.125f, 0, 0), new Vector3(-0.2f, 0.5f, 0),
            new Vector3(0.2f, 0.5f, 0), new Vector3(-0.2f, -0.5f, 0), new Vector3(0.2f, -0.5f, 0),
            new Vector3(-0.5f, 0, 0), new Vector3(0.5f, 0, 0)
        };

        Vector3 offset = offsets[randomIndex];
        bAlignedToItem = false;

        if (itemsOfPathNodes != null)
        {
            List<Transform> items = itemsOfPathNodes[nextNode];
            if (items != null)
            {
                float minSqrDistance = float.PositiveInfinity;
                Vector3 best = offset;
                foreach (Transform item in items)
                {
                    if (!item.gameObject.activeInHierarchy)
                        continue;

                    // Only active items no more than Speed local units ahead of the node qualify.
                    // Their depth is flattened, and the one nearest this aircraft's slot wins.
                    Vector3 local = pathNodes[nextNode].InverseTransformPoint(item.transform.position);
                    if (local.z > aircraftControl.Speed)
                        continue;

                    local.z = 0f;
                    float sqrDistance = (offset - local).sqrMagnitude;
                    if (sqrDistance < minSqrDistance)
                    {
                        minSqrDistance = sqrDistance;
                        best = local;
                        bAlignedToItem = true;
                    }
                }

                // Moves 80% of the way toward the chosen item, for example 0.125 toward 0.5 gives
                // 0.425. With no qualifying item, best equals offset and nothing changes.
                offset = Vector3.Lerp(offset, best, 0.8f);
            }
        }

        // Keeps the target 5 world units from the node's side edges and 2 from its top and bottom
        // edges. For example, scale.x 40 gives a limit of 0.5-0.125 = 0.375, and scale.x 10 or
        // less gives 0, centering the target.
        Vector3 scale = pathNodes[nextNode].lossyScale;
        float limitX = Mathf.Clamp01(.5f - 5f / scale.x);
        float limitY = Mathf.Clamp01(.5f - 2f / scale.y);
        offset.x = Mathf.Clamp(offset.x, -limitX, limitX);
        offset.y = Mathf.Clamp(offset.y, -limitY, limitY);

        vNextNodeTarget = pathNodes[nextNode].TransformPoint(offset);
    }

    /// <summary>
    /// Update destroys this component once ten seconds have passed.
    /// </summary>
    public void StayAfterBattle()
    {
        stayTime = Time.time + 10;
    }
}
