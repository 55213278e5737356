/*
 * Gives each child sprite a material loaded from Resources, named after its sprite with the
 * trailing "_digits" part removed. The child whose sprite is named "ground_shad" is left
 * unchanged.
 */
using UnityEngine;

namespace zalsario
{
public class MaterialSetter : MonoBehaviour 
{
	string mat;
	// Use this for initialization
	void Start () 
	{
        for (int x = 0; x < transform.childCount; x++)
        {
            if (transform.GetChild(x).GetComponent<SpriteRenderer>() != null)
            {
                // A child with a SpriteRenderer but no sprite assigned would throw at this name
                // access.
                if (transform.GetChild(x).GetComponent<SpriteRenderer>().sprite.name == "ground_shad")
                    continue;

                mat = TrimMatName(transform.GetChild(x).GetComponent<SpriteRenderer>().sprite.name);
                transform.GetChild(x).GetComponent<SpriteRenderer>().material = (Material)Resources.Load(mat, typeof(Material));
            }
        }
    }

    //this is for ie: 
    // tile_abg09_0.unity3d
    // tile_abg09_1.unity3d
    // for multiple BG games
    private string TrimMatName(string input)
    {
        // Scans from the end, collecting digits until it reaches an underscore, which is also
        // collected.
        string dig = string.Empty;
        for (int x = input.Length - 1; x >= 0; x--)
        {
            if (char.IsDigit(input[x]))
                dig += input[x];
            if(input[x] == '_')
            {
                dig += input[x];
                break;
            }
        }

        string rev = string.Empty;
        int ctr = dig.Length - 1;
        int ctr2 = 0;
        while(ctr >= 0)
        {
            rev += dig[ctr];
            ctr--;
            ctr2++;
        }

        // Example: "tile_abg09_0" collects "0_", which reverses to "_0". Replace removes every
        // "_0", which gives "tile_abg09".
        return input.Replace(rev, string.Empty);
    }
}
}
