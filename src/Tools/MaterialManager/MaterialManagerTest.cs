using UnityEngine;

namespace zalsario
{
public class MaterialManagerTest : MonoBehaviour 
{
    public Material mat;
    public GameObject instantiatedMat, ins;

    /// <summary>
    /// Only the first enabled instance becomes Instance. It is cleared only when that same instance
    /// is disabled.
    /// </summary>
    public static MaterialManagerTest Instance = null;

    void OnEnable()
    {
        //if no instance exists yet, become that instance
        if (Instance == null)
        {
            Instance = this;
        }
    }

    void OnDisable()
    {
        //if this instance is the one instance, set it to null
        if (Instance == this)
        {
            Instance = null;
        }
    }

    // Use this for initialization
    void Awake () 
	{
        // Runs before ins exists, so only mat is loaded here. The renderer receives it below.
        SetInstanceOfMaterials();
        mat = (Material)Resources.Load("testtest", typeof(Material));
        instantiatedMat = new GameObject();
        // Instantiate copies instantiatedMat, so two empty objects end up in the scene. Only the
        // copy gets the renderer.
        ins = (GameObject)Instantiate(instantiatedMat);
        ins.AddComponent<SpriteRenderer>();
        ins.GetComponent<SpriteRenderer>().material = mat;
        ins.transform.parent = null;

    }
	
	// Update is called once per frame
	void Update () 
	{
	}

    public void SetInstanceOfMaterials()
    {
        mat = (Material)Resources.Load("testtest", typeof(Material));
        if (ins != null && ins.GetComponent<SpriteRenderer>() != null)
            ins.GetComponent<SpriteRenderer>().material = mat;
    }

}
}
