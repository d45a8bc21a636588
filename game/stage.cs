/*
 * Builds a stage at start: it gives SleepMan its wake count, turns the scene markers Start, Goal1,
 * Goal2 and so on into a list of path segments, spawns traps along those segments, places the
 * player at the first start point and tells GameMan whether item entry mode is on. SetNextGoal
 * then walks the player through the segments one by one, switching it to OPEN after the last.
 */
using UnityEngine;

public class stage : MonoBehaviour
{

    [System.Serializable]
    public class WayData
    {
        /// <summary>
        /// moveCount is never written in this class, so it comes from the serialized data; traps
        /// use it to split a segment into steps.
        /// </summary>
        public int moveCount;
        public Vector3 start;
        public Vector3 goal;
    }

    public bool isItemEntry;

    public int wayLength;
    public int wayIndex;
    
    public WayData[] wayList = new WayData[wayMax];

    public const int wayMax = 10;
    public const int trapMax = 8;

    [System.Serializable]
    public class TrapData
    {
        public int wayIndex;
        public int trapIndex;
    }

    public TrapData[] trapList = new TrapData[trapMax];

    public GameObject trapPrefab;

    private float trapZ;

    public int wakeCount = 3;

    // Use this for initialization
    void Start()
    {
        // CreateWayData has to come before CreateTrapData and InitPlayerPosition, because both
        // read the start and goal entries it fills.
        InitSleepMan();
        CreateWayData();
        CreateTrapData();
        InitPlayerPosition();
        GameObject obj = GameObject.Find("GameMan");
        obj.SendMessage("SetItemEntryMode", isItemEntry);
    }

    // Update is called once per frame
    void Update()
    {
    }

    void SetNextGoal()
    {
        // wayLength is the number of filled segments, so at its last index the player is opened
        // instead of given another segment.
        if (wayIndex == wayLength - 1)
        {
            GameObject objPlayer = GameObject.Find("Player");
            objPlayer.SendMessage("changeState", PlayerAnim.PLAYER_STATE.OPEN);
        }
        else
        {
            wayIndex++;
            GameObject player = GameObject.Find("Player");
            player.SendMessage("SetStart", wayList[wayIndex].start);
            player.SendMessage("SetGoal", wayList[wayIndex].goal);
            player.SendMessage("SetMoveCount", wayList[wayIndex].moveCount);
            player.SendMessage("Flip");
        }
    }

    void InitPlayerPosition()
    {
        GameObject objPlayer = GameObject.Find("Player");
        objPlayer.transform.position = wayList[0].start;
    }

    void InitSleepMan()
    {
        GameObject obj = GameObject.Find("SleepMan");
        obj.SendMessage("SetWakeUpCount", wakeCount);
    }

    void CreateTrapData()
    {
        GameObject objStart = GameObject.Find("Start");
        GameObject goalObj1 = GameObject.Find("Goal1");
        GameObject goalObj2 = GameObject.Find("Goal2");
        GameObject goalObj3 = GameObject.Find("Goal3");

        // Each entry chooses its segment: wayIndex 1 is Goal1 to Goal2, 2 is Goal2 to Goal3, and
        // any other value uses Start to Goal1; a trapIndex of 0 spawns nothing.
        foreach (var trap in trapList)
        {
            Vector3 way_start = objStart.transform.position;
            Vector3 way_goal = goalObj1.transform.position;

            if (trap.trapIndex != 0)
            {
                switch (trap.wayIndex)
                {
                    case 1:
                        way_start = goalObj1.transform.position;
                        way_goal = goalObj2.transform.position;
                        break;

                    case 2:
                        way_start = goalObj2.transform.position;
                        way_goal = goalObj3.transform.position;
                        break;
                }

                // trapIndex counts steps along the segment: with moveCount 5 and trapIndex 2 the
                // rate is 2*(1/5)+0.02 = 0.42 of the way from start to goal.
                float rate = trap.trapIndex * ( 1.0f / wayList[trap.wayIndex].moveCount );
                rate += 0.02f;

                Vector3 pos  = new Vector3();

                pos.x = Mathf.Lerp(way_start.x, way_goal.x, rate);
                pos.y = Mathf.Lerp(way_start.y, way_goal.y, rate);
                // trapZ is not assigned anywhere in this class, so traps take its default of 0.
                pos.z = trapZ;

                GameObject obj = (GameObject)Instantiate(trapPrefab, pos, Quaternion.identity);
                obj.name = "Trap";
                obj.transform.parent = transform;
                
                if (trap.wayIndex == 1)
                {
                    obj.SendMessage("FlipX");
                }
            }
        }

    }

    void CreateWayData()
    {
        int index = 0;

        int get_start = 1;
        int get_index = 1;

        GameObject objStart = GameObject.Find("Start");

        if (objStart == null)
        {
            Debug.Log("ERROR : Can not find Start!!");
        }

        wayList[index].start = objStart.transform.position;

        // Passes alternate: with get_start 1 the marker Goal<get_index> becomes the goal of
        // segment index and index advances; the next pass finds the same marker again and makes it
        // the start of the new segment, then moves to the next number. With Goal1 to Goal3 present
        // this gives Start→Goal1, Goal1→Goal2, Goal2→Goal3 and index 3; the missing Goal4 resets
        // segment 3's start to zero and ends the loop, as does filling every entry.
        for (; ; )
        {
            GameObject obj = GameObject.Find("Goal" + (get_index).ToString());

            if (get_start == 0)
            {
                wayList[index].start = obj.transform.position;
                get_index++;
                get_start = 1;
                continue;
            }

            if (obj)
            {
                wayList[index].goal = obj.transform.position;

                index++;
                if (index == wayList.Length)
                {
                    break;
                }
            }
            else
            {
                wayList[index].start = Vector3.zero;
            }

            get_start = 0;

            if (obj == null)
            {
                break;
            }
        }

        if (index < 1)
        {
            Debug.Log("ERROR : Need more GoalPoint!!");
        }

        GameObject objPlayer = GameObject.Find("Player");
        objPlayer.SendMessage("SetStart", wayList[wayIndex].start);
        objPlayer.SendMessage("SetGoal", wayList[wayIndex].goal);
        objPlayer.SendMessage("SetMoveCount", wayList[wayIndex].moveCount);

        Vector3 entryPos;
        // Mathf.Lerp clamps t to 0..1, so 1.4 yields the last goal itself; the box is then pushed
        // 40 units further along the last segment's flattened direction and set to z -7. A last
        // segment from (0,0) to (100,0) puts it at x 140.
        entryPos.x = Mathf.Lerp(wayList[index - 1].start.x, wayList[index - 1].goal.x, 1.4f);
        entryPos.y = Mathf.Lerp(wayList[index - 1].start.y, wayList[index - 1].goal.y, 1.4f);
        entryPos.z = Mathf.Lerp(wayList[index - 1].start.z, wayList[index - 1].goal.z, 1.4f);

        Vector3 entryTemp = wayList[index - 1].goal - wayList[index - 1].start;
        entryTemp.z = 0;
        entryTemp.Normalize();
        entryTemp *= 40;
        entryPos += entryTemp;
        entryPos.z = -7.0f;

        GameObject objItem = GameObject.Find("TreasureBox");
        objItem.transform.position = entryPos;

        if( index == 2 )
        {
            objItem.SendMessage("Flip");
        }

        wayLength = index;
    }
}
