/*
 * Shows a two-step throw tutorial once: if levelThrow[1] is set, both help boxes and this object
 * are removed; otherwise box 1 stays hidden until box 0 ends.
 */
using UnityEngine;

public class RecommendThrow : MonoBehaviour
{
    public HelpBox helpBox0;
    public HelpBox helpBox1;

    void Awake()
    {
        if (Define.levelThrow[1] > 0)
        {
            DestroyImmediate(helpBox0.gameObject);
            DestroyImmediate(helpBox1.gameObject);
            DestroyImmediate(gameObject);
        }
        else
        {
            helpBox0.scriptWithMethodToInvoke = this;
            helpBox0.methodToInvoke = "HelpBox0_End";

            helpBox1.gameObject.SetActiveRecursively(false);
        }
    }

    void Start()
    {
    }

    void HelpBox0_End()
    {
        helpBox1.gameObject.SetActiveRecursively(true);

        // Marks the step done in memory and in saved data.
        Define.levelThrow[1] = 1;
        SaveManager.SetInt("LevelT" + 1, 1);
        ViewSlot.instanse.ListUpdata();
    }
}
