/*
 * Spawns armor packs and moves each one back and forth along 45° lines inside a small rectangle,
 * with the position computed only from server time. Each pack is a copy of ArmorKeeper placed
 * under a new "ArmorTrans" parent. Its LocalArmorPack entry keeps the start offset and the
 * creation time, and owns an ArmorPackVectorKeeper that works out the bounce path when the entry
 * is created. Update has to run every frame: it asks each entry for its offset at the current
 * server time and drops entries whose pack is gone or whose lifetime has ended. Because the offset
 * depends only on elapsed time, two packs with the same corner, size and creation time are always
 * at the same point.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using System.Linq;

public partial class ArmorPackManager
{

    List<LocalArmorPack> localArmorPacks = new List<LocalArmorPack>();

    /// <summary>
    /// Path units per second. GetPosition turns milliseconds into distance as dTime * 5 / 1000, so
    /// 2000 ms is 10 units.
    /// </summary>
    static float ARMOR_PACK_SPEED = 5f;

    #region Net
    /// <summary>
    /// Upper limit on one bounce path's length, 5 * 300 = 1500 units. CreateRandomPath stops adding
    /// segments once the total reaches it.
    /// </summary>
    static float TraveledDistance = ARMOR_PACK_SPEED * 300;

    /// <summary>
    /// Full size of the bounce rectangle given to each keeper. Half of each value, with a sign,
    /// becomes the starting corner.
    /// </summary>
    float localArmorX = GlobalVar.Const.ArmorDrone_LocalArmorPath_X * 2;
    float localArmorY = GlobalVar.Const.ArmorDrone_LocalArmorPath_Y * 2;

    GameObject ArmorKeeper;

    /// <summary>
    /// Suffix for the names of packs spawned locally. CreateArmorPackNet puts the given id in the
    /// name instead.
    /// </summary>
    int ArmorPackNetCount = 0;

    /// <summary>
    /// Only a change into Die drops a pack, and only when the mode is neither Expert nor strafe and
    /// the game type is Normal.
    /// </summary>
    void OnBattleStateChange(Aircraft a, BattleState lastState, BattleState changedState)
    {
        if (changedState != BattleState.Die)
            return;

        if (GameInfo.subMode == Protocols.GameSubMode.Expert)
            return;

        if (GameInfo.StrafeMode == true)
            return;

        if (GameInfo.gameType == Protocols.GameType.Normal)
            CreateNetArmor(a);
    }

    void CreateNetArmor(Aircraft a)
    {

        // Point on the race path at the aircraft's distance. The aircraft's offset from this point
        // decides the plane the pack moves in.
        Vector3 craftPosition = MySceneManager.RacePath.PositionFromDistance(a.Distance);

        Vector3 craftPositionToForwardDir = a.transform.position - craftPosition;

        GameObject parent = new GameObject();
        parent.name = "ArmorTrans";

        parent.transform.position = craftPosition;
        // The cross product with up is horizontal and at right angles to the offset. The parent's
        // local X/Y plane therefore contains the up axis and the offset.
        parent.transform.forward = Vector3.Cross(craftPositionToForwardDir, Vector3.up);

        Vector3 slideDirection = parent.transform.forward;

        // Flipping makes sure forward never has a negative world z.
        if (slideDirection.z < 0)
            parent.transform.forward = -parent.transform.forward;

        GameObject armorPack = GameObject.Instantiate(ArmorKeeper);

        // Count
        armorPack.name = armorPack.name + (++ArmorPackNetCount);

        // The world position is set before parenting, so the pack stays where the aircraft is and
        // its localPosition becomes that point in the parent's axes.
        armorPack.transform.position = a.transform.position;

        armorPack.transform.parent = parent.transform;

        // Picks the corner whose signs follow the offset's world x and y. For example, a size of
        // (4, 2) and an offset of (-1, 3, 0) give the corner (-2, 1).
        Vector2 localArmorPos = new Vector2(localArmorX / 2 * (craftPositionToForwardDir.x < 0 ? -1 : 1), localArmorY / 2 * (craftPositionToForwardDir.y < 0 ? -1 : 1));

        // startPos is localPosition minus the corner. The keeper's offset starts at that same
        // corner, so at elapsed time zero the pack sits exactly where it was placed.
        LocalArmorPack l = new LocalArmorPack(armorPack.transform, (armorPack.transform.localPosition - new Vector3(localArmorPos.x, localArmorPos.y, 0)), Singleton<PlayerManager>.Instance.ServerTime, new Vector2(localArmorX, localArmorY), localArmorPos);

        localArmorPacks.Add(l);

        MySceneManager.PowerUpManager.AddArmorPack(armorPack, 0);
    }

    public void CreateArmorPackNet(Vector3 craftPosition, float craftDistance, int id, long serverTime)
    {
        // Same construction as CreateNetArmor, but it uses a position and race distance passed in
        // by the caller instead of an Aircraft.
        Vector3 craftPositionToForwardDir = craftPosition - MySceneManager.RacePath.PositionFromDistance(craftDistance);

        GameObject parent = new GameObject();
        parent.name = "ArmorTrans";

        parent.transform.position = MySceneManager.RacePath.PositionFromDistance(craftDistance);
        parent.transform.forward = Vector3.Cross(craftPositionToForwardDir, Vector3.up);

        Vector3 slideDirection = parent.transform.forward;

        if (slideDirection.z < 0)
            parent.transform.forward = -parent.transform.forward;

        GameObject armorPack = GameObject.Instantiate(ArmorKeeper);

        // Count
        armorPack.name = armorPack.name + id;

        armorPack.transform.position = craftPosition;

        armorPack.transform.parent = parent.transform;

        Vector2 localArmorPos = new Vector2( localArmorX / 2 * (craftPositionToForwardDir.x < 0 ? -1 : 1), localArmorY / 2 * (craftPositionToForwardDir.y < 0 ? -1 : 1));

        // Using the caller's serverTime as the creation time means a pack built late starts
        // part-way along its path and expires at the same moment as one built on time.
        LocalArmorPack l = new LocalArmorPack(armorPack.transform, (armorPack.transform.localPosition - new Vector3(localArmorPos.x, localArmorPos.y, 0)), serverTime, new Vector2(localArmorX, localArmorY), localArmorPos);

        localArmorPacks.Add(l);

        MySceneManager.PowerUpManager.AddArmorPack(armorPack, id);
    }

    public void CreateArmorPackFromKeeper(Vector3 position, Vector3 forward, long serverTime, int id = 0)
    {
        // Each Random.Range(0, 2) returns 0 or 1, and 1 flips the sign, so any of the four corners
        // can be chosen.
        Vector2 localArmorPos = new Vector2(localArmorX / 2 * (UnityEngine.Random.Range(0, 2) != 0 ? -1 : 1), localArmorY / 2 * (UnityEngine.Random.Range(0, 2) != 0 ? -1 : 1));

        GameObject parent = new GameObject();
        parent.name = "ArmorTrans";

        parent.transform.forward = -forward;

        GameObject armorPack = GameObject.Instantiate(ArmorKeeper);

        // Ids of zero or more, including the default 0, take the next local count in the name.
        // Negative ids are added to the name as they are.
        if (id >= 0)
        {
            armorPack.name = armorPack.name + (++ArmorPackNetCount);
        }
        else
        {
            armorPack.name = armorPack.name + id;
        }

        parent.transform.position = position;

        // Pack and parent share one position, so localPosition is zero and startPos is simply the
        // corner negated.
        armorPack.transform.position = position;

        armorPack.transform.parent = parent.transform;

        LocalArmorPack l = new LocalArmorPack(armorPack.transform, (armorPack.transform.localPosition - new Vector3(localArmorPos.x, localArmorPos.y, 0)), serverTime, new Vector2(localArmorX, localArmorY), localArmorPos);

        localArmorPacks.Add(l);
        MySceneManager.PowerUpManager.AddArmorPack(armorPack, id);
    }
    #endregion

    public void Update()
    {
        long serverTime = Singleton<PlayerManager>.Instance.ServerTime;

        // A negative server time skips the whole frame: no pack moves and none expires.
        if (serverTime < 0)
            return;

        // Finished entries are removed after the loop, because removing from a List while foreach
        // walks it throws InvalidOperationException.
        List<LocalArmorPack> finishArmorPack = new List<LocalArmorPack>();

        foreach (LocalArmorPack l in localArmorPacks)
        {
            // l is a copy of the struct. The keeper it references is a class, so the segment state
            // that GetPosition advances still carries over between frames.
            if (l.Process(serverTime) == false)
            {
                finishArmorPack.Add(l);
            }
        }

        foreach (LocalArmorPack l in finishArmorPack)
        {
            localArmorPacks.Remove(l);
        }
    }

    struct LocalArmorPack
    {
        Transform armorPack;
        ArmorPackVectorKeeper vectorKeeper;
        Vector3 startPos;
        long createTime;
        long destroyTime;

        public LocalArmorPack(Transform aPack, Vector3 startPos, long createTime, Vector2 maxPosV2, Vector2 randomPosV2)
        {
            armorPack = aPack;
            this.createTime = createTime;
            this.startPos = startPos;
            vectorKeeper = new ArmorPackVectorKeeper(maxPosV2, randomPosV2);
            destroyTime = createTime + (long)GlobalVar.Const.ArmorPackDuration;
        }

        public bool Process(long serverTime)
        {
            // Unity's bool test turns false once the pack object has been destroyed elsewhere. The
            // entry is then dropped without touching the object.
            if (!armorPack)
                return false;

            // The offset is applied before the expiry check, so the pack also moves on its last
            // frame.
            armorPack.localPosition = this.startPos + vectorKeeper.GetPosition(serverTime - createTime);

            if (serverTime < destroyTime)
                return true;

            MySceneManager.PowerUpManager.RemoveArmorPack(armorPack);

            // Destroying the parent also destroys the pack under it.
            GameObject.Destroy(armorPack.parent.gameObject);

            return false;
        }
    }

    partial class ArmorPackVectorKeeper
    {
        /// <summary>
        /// Total length of the path, which GetPosition compares with distance travelled.
        /// </summary>
        float totalMovedTime;

        /// <summary>
        /// vectorPath holds the wall hits after the start. distancePath[i] is the length of the
        /// segment ending at vectorPath[i], measured from vectorPath[i-1], or from firstPos when i
        /// is 0.
        /// </summary>
        List<Vector2> vectorPath;
        List<float> distancePath;

        Vector2 maxPos;
        Vector2 firstPos;

        List<Vector2> stopPoints;

        float firstLineX;
        float secondLineX;
        float firstLineY;
        float secondLineY;

        /// <summary>
        /// True when the path returns to firstPos, which makes the motion loop. Otherwise the pack
        /// runs forward, then backward, and repeats.
        /// </summary>
        bool isClosedPath;

        /// <summary>
        /// The current segment runs from currentPos to toPos. It begins fromT units into the path
        /// and is toT units long.
        /// </summary>
        Vector2 currentPos;
        Vector2 toPos;

        float fromT;

        /// <summary>
        /// -1 means no segment has been chosen yet, so GetPosition calls FirstFix first.
        /// </summary>
        float toT = -1;

        int index;

        float slope;

        /// <summary>
        /// Builds a path with the current slope. If that path ends away from firstPos, it builds a
        /// second path with slope -1 and keeps whichever is longer.
        /// </summary>
        void CreateVectorPath()
        {
            List<Vector2> path = new List<Vector2>();

            List<float> distancePath = new List<float>();

            float totalDistance;
            Vector2 lastPos = CreateRandomPath(path, distancePath, out totalDistance);

            if (lastPos == firstPos)
            {
                isClosedPath = true;
            }
            else
            {
                isClosedPath = false;

                List<Vector2> otherPath = new List<Vector2>();
                List<float> otherDistancePath = new List<float>();

                slope = -1f;

                float otherTotalDistance;
                CreateRandomPath(otherPath, otherDistancePath, out otherTotalDistance);

                if (totalDistance < otherTotalDistance)
                {
                    totalDistance = otherTotalDistance;
                    path = otherPath;
                    distancePath = otherDistancePath;
                }
            }

            this.vectorPath = path;
            this.distancePath = distancePath;
            this.totalMovedTime = totalDistance;
        }

        /// <summary>
        /// Bounces from firstPos and records each wall hit and segment length. It always adds at
        /// least one segment, then stops on returning to firstPos, on reaching a stopPoints corner,
        /// or once the length reaches TraveledDistance. It returns the last point.
        /// </summary>
        Vector2 CreateRandomPath(List<Vector2> path, List<float> distancePath, out float _totalDistance)
        {
            float maxTravelDistance = TraveledDistance;

            Vector2 first = firstPos;
            _totalDistance = 0f;

            while ((first != firstPos && !stopPoints.Contains(first) && _totalDistance < maxTravelDistance) || path.Count == 0)
            {
                Vector2 second = GetNextPosition(first);

                // Vector2.zero is the signal from GetNextPosition that no next hit was found.
                if (second == Vector2.zero)
                {
                    Debug.LogError("Current Path can't find");
                    break;
                }

                path.Add(second);

                float curDistance = Vector2.Distance(first, second);

                distancePath.Add(curDistance);

                _totalDistance += curDistance;

                first = second;
            }

            return first;
        }

        /// <summary>
        /// Example with walls at x = ±2 and y = ±1, starting from (2, 1) with slope 1. The
        /// candidates sort to (-2, -3), (0, -1), (2, 1), (2, 1). The position is at index 2, so the
        /// result is (0, -1). The flipped slope of -1 then leads from (0, -1) to the corner (-2,
        /// 1).
        /// </summary>
        Vector2 GetNextPosition(Vector2 position)
        {
            List<Vector2> nextVectorPath = new List<Vector2>();

            // These are the points where the line through position meets all four wall lines.
            // After sorting by x, entries 1 and 2 are where the line crosses the rectangle.
            nextVectorPath.Add(new Vector2(firstLineX, slope * (firstLineX - position.x) + position.y));
            nextVectorPath.Add(new Vector2(secondLineX, slope * (secondLineX - position.x) + position.y));
            nextVectorPath.Add(new Vector2((firstLineY - position.y) / slope + position.x, firstLineY));
            nextVectorPath.Add(new Vector2((secondLineY - position.y) / slope + position.x, secondLineY));

            nextVectorPath.Sort(delegate (Vector2 a, Vector2 b) { return a.x.CompareTo(b.x); });

            // For a slope of ±1, -1/slope swaps the sign, so the next segment leaves the wall at a
            // right angle to this one.
            slope = -1 / slope;

            int nowVectorIndex = nextVectorPath.IndexOf(position);

            if (nowVectorIndex == 0 || nowVectorIndex == 1)
                return nextVectorPath[2];

            if (nowVectorIndex == 2 || nowVectorIndex == 3)
                return nextVectorPath[1];

            return Vector2.zero;
        }

        public Vector3 GetPosition(long dTime)
        {
            if (totalMovedTime <= 0)
                return Vector3.zero;

            if (dTime < 0)
                return Vector3.zero;

            if (toT == -1)
                FirstFix();

            // Distance along the path, wrapped to its length, minus fromT. The result is the
            // distance into the current segment.
            float t = dTime * ARMOR_PACK_SPEED / 1000f % totalMovedTime - fromT;

            if (t > toT || t < 0)
            {
                UpdateLocation(dTime * ARMOR_PACK_SPEED / 1000f);

                t = dTime * ARMOR_PACK_SPEED / 1000f % totalMovedTime - fromT;
            }

            // For example, with toT = 2.83 and t = 1.415 the pack is at the segment's midpoint.
            Vector2 pos = Vector2.Lerp(currentPos, toPos, t / toT);

            return new Vector3(pos.x, pos.y, 0);
        }

        void UpdateLocation(float totalMovedTime)
        {
            float t = totalMovedTime % this.totalMovedTime;

            // The wrapped distance is now behind the current segment, which means the motion has
            // passed the end of the path.
            if (t - fromT < 0)
            {
                if (isClosedPath)
                {
                    FirstFix();
                    return;
                }

                // For an open path, even rounds run forward from the start and odd rounds run
                // backward from the end. For example, with a length of 5.66 and 7.5 units
                // travelled, the round is 1, so the pack is 1.84 units back from the last point.
                int round = (int)Math.Floor(totalMovedTime / this.totalMovedTime);

                if (round % 2 == 0)
                {
                    FirstFix();
                    return;
                }

                // Backward travel begins at the last point and heads for the one before it. The
                // first step is as long as the last recorded segment.
                this.index = vectorPath.Count - 2;
                currentPos = vectorPath[vectorPath.Count - 1];
                toPos = vectorPath[index];
                toT = this.distancePath[index + 1];
                this.fromT = 0f;
                return;
            }

            // Moves segment by segment until t falls inside the current one.
            while (t > fromT + toT)
            {
                if (!isClosedPath && (int)Math.Floor(totalMovedTime / this.totalMovedTime) % 2 != 0)
                {
                    // Going backward, the step's length is the segment that ends at the point just
                    // left behind. When index reaches -1 the target is firstPos again.
                    index--;
                    currentPos = toPos;
                    this.fromT += toT;
                    toT = this.distancePath[index + 1];
                    toPos = index < 0 ? firstPos : vectorPath[index];
                }
                else
                {
                    index++;
                    currentPos = toPos;
                    toPos = vectorPath[index];
                    this.fromT += toT;
                    toT = this.distancePath[index];
                }
            }
        }

        /// <summary>
        /// Puts the pack back on the first segment, from firstPos to vectorPath[0], with fromT
        /// reset to the start.
        /// </summary>
        void FirstFix()
        {
            currentPos = firstPos;
            toPos = vectorPath[0];
            toT = this.distancePath[0];
            this.fromT = 0f;
            index = 0;
        }
    }
}
