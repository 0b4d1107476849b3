/*
 * Moves objects with iTween toward a target, either in a straight line or along a curved path of
 * three points. FollowTarget chooses the motion from MovePath. Its curved cases build waypoints
 * with Path, Path2 or Path3, each of which returns the start, one control point and the target,
 * and hand those waypoints to iTween's path movement with linear easing. The first overload reads
 * the start from the object's world position and may scale the object. The second takes the start
 * as a parameter, never scales, and runs its curved cases in local space.
 */
using UnityEngine;
using System.Collections.Generic;

public class PerabolicPath{

	/// <summary>
	/// scale is used only by the Perabolic2 and Perabolic3 cases.
	/// </summary>
	public static void FollowTarget(GameObject obj, MovePath customPath , Vector3 TargetPosition,float TimeToTravel, Vector3 scale, Transform parent = null)
	{
		 
		switch (customPath)
		{
        case MovePath.Linear:
			iTween.MoveTo(obj,iTween.Hash("position",TargetPosition,"time",TimeToTravel));
			break;
		case MovePath.Perabolic:
			// Perabolic ignores the TimeToTravel passed in and uses 0.05 s per unit of distance,
			// so a 20-unit trip takes 1 s.
			TimeToTravel = Vector3.Distance(obj.transform.position, TargetPosition) * 0.05f;			
			// The scale tween starts 0.3 s before arrival and lasts 0.3 s, so it ends as the move
			// ends; for a 1 s trip the delay is 0.7. A trip shorter than 0.3 s gives a negative
			// delay.
			iTween.ScaleTo(obj,iTween.Hash("delay", ( TimeToTravel - 0.3f),"x",1.171875  ,"y",1.171875 , "time",0.3f));
			iTween.MoveTo(obj, iTween.Hash("path", Path(obj.transform.position,TargetPosition), "time", TimeToTravel, "easetype", iTween.EaseType.linear, "movetopath",false));
			break;
        case MovePath.Perabolic2:		
			// The object grows to scale over the first half of the trip and then shrinks to half
			// of scale over the second half.
			iTween.ScaleTo(obj,iTween.Hash("delay",0,"Scale",scale,"time",TimeToTravel/2,"easetype",iTween.EaseType.linear));
			iTween.ScaleTo(obj,iTween.Hash("delay",TimeToTravel/2,"Scale",scale/2,"time",TimeToTravel/2,"easetype",iTween.EaseType.linear)); 
			iTween.MoveTo(obj, iTween.Hash("path", Path2(obj.transform.position,TargetPosition), "time", TimeToTravel, "easetype", iTween.EaseType.linear, "movetopath",false));
			break;
		case MovePath.Perabolic3:
			iTween.ScaleTo(obj,iTween.Hash("delay",0,"Scale",scale,"time",TimeToTravel/2,"easetype",iTween.EaseType.linear));
			iTween.ScaleTo(obj,iTween.Hash("delay",TimeToTravel/2,"Scale",scale/2,"time",TimeToTravel/2,"easetype",iTween.EaseType.linear)); 
			iTween.MoveTo(obj, iTween.Hash("path", Path3(obj.transform.position,TargetPosition ), "time", TimeToTravel, "easetype", iTween.EaseType.linear, "movetopath",false)); 
			break;
		}
	}

    public static void FollowTarget(GameObject obj, MovePath customPath, Vector3 currentPos, Vector3 TargetPosition, float TimeToTravel)
    {

        switch (customPath)
        {
            case MovePath.Linear:
                iTween.MoveTo(obj, iTween.Hash("position", TargetPosition, "time", TimeToTravel));
                break;
            case MovePath.Perabolic:
                // Path and Path2 are called with ChangeZ set to false, so the z values are kept
                // and the division value is 2.
                iTween.MoveTo(obj, iTween.Hash("path", Path(currentPos, TargetPosition, false), "time", TimeToTravel, "easetype", iTween.EaseType.linear, "movetopath", false,"islocal",true));
                break;
            case MovePath.Perabolic2:
                iTween.MoveTo(obj, iTween.Hash("path", Path2(currentPos, TargetPosition, false), "time", TimeToTravel, "easetype", iTween.EaseType.linear, "movetopath", false, "islocal", true));
                break;
        }
    }


    static float[] vals = { 5f, -5f };
    /// <summary>
    /// Builds the array start, control point, target. With ChangeZ, both ends are flattened to z -1
    /// and the division value is 12; without it, z is kept and the division value is 2.
    /// </summary>
    public static Vector3[] Path(Vector3 initialPos, Vector3 targetPos, bool ChangeZ = true)
    {
        List<Vector3> path = new List<Vector3>();

        if (ChangeZ)
        {
            initialPos.z = -1f;
            targetPos.z = -1f;
        }

        int divisionValue = 12;
        path.Add(initialPos);
        if (!ChangeZ)
            divisionValue = 2;


        Vector3 coinOffset = Vector3.zero;
        // The control point's x lies 1/divisionValue of the way from start to target. For example,
        // start x 0, target x 12 and division 12 give x 1.
        coinOffset.x = initialPos.x + (targetPos.x - initialPos.x) / divisionValue;

        float diff = (targetPos.y - initialPos.y) / divisionValue;
        // Only a higher target moves the control point: a lower target clamps diff to 0, and diff
        // never goes above 1.5.
        diff = Mathf.Clamp(diff, 0, 1.5f);
        // The control point dips 1.5 × diff below the start, which is at most 2.25. For example,
        // start y 0, target y 12 and division 12 give diff 1 and a control y of -1.5.
        coinOffset.y = initialPos.y - diff * 1.5f;
        // Takes the smaller z of the two ends, which is -1 whenever ChangeZ is set.
        coinOffset.z = Mathf.Min(initialPos.z, targetPos.z);
        path.Add(coinOffset);
        path.Add(targetPos);

        return path.ToArray();
    }

    /// <summary>
    /// Has the same structure as Path, but the control point rises above the start instead of
    /// dipping below it.
    /// </summary>
    public static Vector3[] Path2(Vector3 initialPos, Vector3 targetPos, bool ChangeZ = true)
    {
        List<Vector3> path = new List<Vector3>();
        if (ChangeZ)
        {
            initialPos.z = -1f;
            targetPos.z = -1f;
        }

        int divisionValue = 12;
        path.Add(initialPos);
        if (!ChangeZ)
            divisionValue = 2;

        Vector3 coinOffset = Vector3.zero;
        // Here x is start x minus (target x + start x) / divisionValue. For example, start 2,
        // target 10 and division 2 give 2 − 6 = −4.
        coinOffset.x = initialPos.x - (targetPos.x + initialPos.x) / divisionValue;

        float diff = (targetPos.y - initialPos.y) / divisionValue;
        diff = Mathf.Clamp(diff, 0, 1.5f);
        // The control point rises 1.5 × diff above the start, capped at 2.25, the same cap as in
        // Path.
        coinOffset.y = initialPos.y + diff * 1.5f;
        coinOffset.z = Mathf.Min(initialPos.z, targetPos.z);
        path.Add(coinOffset);
        path.Add(targetPos);

        return path.ToArray();
    }

    /// <summary>
    /// Keeps the z values given. The control point sits halfway between start and target in x, 1.5
    /// above the start in y, and at the start's z.
    /// </summary>
    public static Vector3[] Path3(Vector3 initialPos, Vector3 targetPos)
    {
        List<Vector3> path = new List<Vector3>();
        path.Add(initialPos);
        Vector3 coinOffset = Vector3.zero;
        coinOffset.x = initialPos.x + (targetPos.x - initialPos.x)/ 2;
        coinOffset.y = initialPos.y +  1.5f;
        coinOffset.z = initialPos.z; 
        path.Add(coinOffset);
        path.Add(targetPos);
        return path.ToArray();
    }
}
