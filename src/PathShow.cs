using UnityEngine;

public class PathShow : MonoBehaviour {
    public Transform[] AllPaths;
    public Color Cgizmoz;

    void OnDrawGizmos()
    {

        AllPaths = GetComponentsInChildren<Transform>();
        for (int i = 0; i < AllPaths.Length; i++)
        {
            if (i > 1 && AllPaths[i] != transform)
            {
                int prev = (i - 1);
                Gizmos.DrawLine(AllPaths[prev].position, AllPaths[i].position);
            }
        }
    }
}
