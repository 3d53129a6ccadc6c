using UnityEngine;

public class Rotate : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // 30 degrees per second, scaled by frame time so the speed does not depend on frame rate.
        transform.Rotate(transform.forward, 30 * Time.deltaTime);
        
    }
}
