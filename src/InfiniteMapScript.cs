using UnityEngine;

public class InfiniteMapScript : MonoBehaviour
{
    public Transform block;

    // Screen Resolution
    private float height;
    private float width;

    /// <summary>
    /// Counts the colliders inside this trigger; zero means the spot is empty.
    /// </summary>
    private int collisionCount;

	// Use this for initialization
	void Start ()
    {
        transform.localPosition = new Vector3(10, -3, transform.localPosition.z);
        height = Camera.main.orthographicSize;
        width = height * Camera.main.aspect;
	}
	
	// FixedUpdate is called once per physics step, before the step reports what enters the spot
	void FixedUpdate ()
    {
        // While nothing overlaps this spot, a new block is placed there every physics step.
        if (collisionCount == 0)
        {
            Transform blockInstance;
            blockInstance = Instantiate(block);
            blockInstance.position = transform.position;
        }
	}
    void OnTriggerEnter2D(Collider2D otherCollider)
    {
        collisionCount = collisionCount + 1;
    }
    void OnTriggerExit2D(Collider2D otherCollider)
    {
        collisionCount = collisionCount - 1;
    }
}
