using UnityEngine;
using UnityScript.Lang;

/* 	Geometric intersections.
	Includes solutions for:
	- CIRCLE-CIRCLE intersections.
	Returns an array holding both intersection points.
*/

[System.Serializable]
public class jf_geometricIntersections {
	/// <summary>
	/// Positions are read late-bound through their x and y properties, so any object exposing both
	/// works; radii go through Convert.ToSingle.
	/// </summary>
	public static Array CircleCircleIntersection(object posA, object rA, object posB, object rB) { /* Circle A - Circle B */
		Vector2 circle0 = new Vector2(System.Convert.ToSingle(UnityRuntimeServices.GetProperty(posA, "x")), System.Convert.ToSingle(UnityRuntimeServices.GetProperty(posA, "y"))); 	// Circle A position.
		Vector2 circle1 = new Vector2(System.Convert.ToSingle(UnityRuntimeServices.GetProperty(posB, "x")), System.Convert.ToSingle(UnityRuntimeServices.GetProperty(posB, "y"))); 	// Circle B position.
		float radiusA = System.Convert.ToSingle(rA), radiusB = System.Convert.ToSingle(rB); 	// Circle radii.
		float dx = circle1.x - circle0.x, dy = circle1.y - circle0.y; 	// Difference in position.
		float dSQ = Mathf.Pow(dx, 2) + Mathf.Pow(dy, 2); 	// Squared distance.
		// Real only when |rA - rB| <= d <= rA + rB; otherwise the product is negative and is taken
		// as 0, so both points lie on the line through the centres. Coincident centres, where dSQ
		// is 0, still give NaN.
		float a = Mathf.Sqrt(Mathf.Max(0, (Mathf.Pow((radiusB + radiusA), 2) - dSQ) * (dSQ - Mathf.Pow((radiusA - radiusB), 2))));	//Intersection values.
		
		// First intersection.
		float circle0InterX1 = 0.5f * (circle1.x + circle0.x) + (0.5f * (circle1.x - circle0.x) * (Mathf.Pow(radiusA, 2) - Mathf.Pow(radiusB, 2))) / dSQ + 0.5f * (circle1.y - circle0.y) * a / dSQ;
		// Example: A at (0,0) r 5 and B at (8,0) r 5 give dSQ 64, a 48, and points (4,-3) and
		// (4,3).
		float circle0InterY1 = 0.5f * (circle1.y + circle0.y) + (0.5f * (circle1.y - circle0.y) * (Mathf.Pow(radiusA, 2) - Mathf.Pow(radiusB, 2))) / dSQ - 0.5f * (circle1.x - circle0.x) * a / dSQ;
		
		// Second intersection.
		float circle0InterX2 = 0.5f * (circle1.x + circle0.x) + (0.5f * (circle1.x - circle0.x) * (Mathf.Pow(radiusA, 2) - Mathf.Pow(radiusB, 2))) / dSQ - 0.5f * (circle1.y - circle0.y) * a / dSQ;
		float circle0InterY2 = 0.5f * (circle1.y + circle0.y) + (0.5f * (circle1.y - circle0.y) * (Mathf.Pow(radiusA, 2) - Mathf.Pow(radiusB, 2))) / dSQ + 0.5f * (circle1.x - circle0.x) * a / dSQ;
		
		// Return both intersections.
		Array intersections = new Array();
		// The two points mirror each other across the line through both centres; when a is 0
		// (touching circles) they are equal.
		intersections.Push(new Vector2( circle0InterX1, circle0InterY1 ));
		intersections.Push(new Vector2( circle0InterX2, circle0InterY2 ));
		return intersections;
	}
}

[System.Serializable]
public class GeometricIntersections : MonoBehaviour {

	public virtual void Main (){

	}

}
