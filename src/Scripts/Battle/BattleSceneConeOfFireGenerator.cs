using UnityEngine;

public class BattleSceneConeOfFireGenerator : MonoBehaviour {

	public MeshRenderer meshRenderer;

	public MeshFilter meshFilter;

	public GameObject parentObject;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyUp(KeyCode.I))
		{
			Vector3 projectionNormal = transform.forward;
			// Dropping the vertical part keeps the cone on the ground whatever the object's pitch.
			projectionNormal.y = 0;
			float testAngle = Quaternion.LookRotation(projectionNormal).eulerAngles.y;
			Vector3 origin = new Vector3(transform.position.x, 0 ,transform.position.z);
			Debug.Log("BattleSceneConeOfFireGenerator.Update. Forward angle is: " + testAngle + " origin is: " + origin);

			// Example: facing 90 degrees from (2, y, 5) gives origin (2, 0, 5), this point at
			// (8.06, 0, 8.5) and the +30 point at (8.06, 0, 1.5); an angle below 0 wraps, so 10
			// becomes 340.
			float ACAngle = testAngle - 30f;
			if (ACAngle < 0)
			{
				ACAngle = 360f + ACAngle;
			}
			Vector3 pointAC = origin + new Vector3(7f * Mathf.Sin(ACAngle * Mathf.Deg2Rad), 0f, 7f * Mathf.Cos(ACAngle * Mathf.Deg2Rad));

			float ABAngle = testAngle + 30f;
			if (ABAngle > 360f)
			{
				ABAngle -= 360f;
			}
			Vector3 pointAB = origin + new Vector3(7f * Mathf.Sin(ABAngle * Mathf.Deg2Rad), 0f, 7f * Mathf.Cos(ABAngle * Mathf.Deg2Rad));

			Debug.Log("BattleSceneConeOfFireGenerator.Update. AB Angle: " + ACAngle + " point B: " + pointAC + " AC angle: " + ABAngle + " point c: " + pointAB);

			BuildConeOfFireMesh(origin, pointAC, pointAB);
		}
	
	}

    public void BuildConeOfFireMesh(Vector3 pointAIn, Vector3 pointBIn, Vector3 pointCIn)
	{
        Vector3[] vertices = new Vector3[3];
        vertices[0] = pointAIn;
        vertices[1] = pointCIn;
        vertices[2] = pointBIn;

        int[] triangles = new int[3];
		triangles[0] = 0;
		triangles[1] = 1;
		triangles[2] = 2;

		Vector3[] normals = new Vector3[3];
		normals[0] = Vector3.up;
		normals[1] = Vector3.up;
		normals[2] = Vector3.up;

        Mesh mesh = new Mesh();

		mesh.vertices = vertices;
        mesh.triangles = triangles;
        mesh.normals = normals;


        // Each call creates a new Mesh and replaces the filter's current one.
        meshFilter.mesh = mesh;
	}

}
