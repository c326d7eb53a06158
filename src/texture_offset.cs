using UnityEngine;

public class texture_offset : MonoBehaviour {

	public Vector2 direction;

    Renderer r;

    void Start()
    {
        r = GetComponent<Renderer>();
    }
    /// <summary>
    /// Scrolls per second, independent of frame rate; r.material gives this object its own material
    /// instance.
    /// </summary>
    void Update()
    {
        //Move the texture to simulate an Endless runner
        r.material.mainTextureOffset += direction * Time.deltaTime;
    }
}
