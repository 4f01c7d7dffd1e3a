using UnityEngine;

public class PieceScript : MonoBehaviour
{
    public bool isVisible = true;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    
    /// <summary>
    /// Unity calls this once no camera renders this object's Renderer.
    /// </summary>
    private void OnBecameInvisible() {
        isVisible = false;
    }
}
