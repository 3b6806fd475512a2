/*
 * Keeps this component across scene loads. It binds the SystemFontRenderer on the same object to
 * this object's material, then switches its text between two fixed strings every two seconds for
 * as long as the object lives.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Test : MonoBehaviour
{
    private SystemFontRenderer fontRenderer;

    private IEnumerator Start()
    {
        DontDestroyOnLoad(this);

        fontRenderer = GetComponent<SystemFontRenderer>();
        fontRenderer.BindMaterial(renderer.material);

        while (true)
        {
            fontRenderer.text = "홍길동 Jamie Doe";
            yield return new WaitForSeconds(2.0f);
            fontRenderer.text = "이영희";
            yield return new WaitForSeconds(2.0f);
        }
    }

    private void Update()
    {
    }
}
