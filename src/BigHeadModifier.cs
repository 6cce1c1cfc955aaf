/*
 * While the big-head cheat is on, computes an enlarged head scale once from the head's x scale and
 * writes it back every late update, so the growth does not compound. Clearing HeadScaleSet forces
 * the scale to be computed again.
 */
using UnityEngine;

public class BigHeadModifier : MonoBehaviour {
    public bool HeadScaleSet = false;
    private Vector3 HeadScale;
    public Transform HeadTransform; //the transform with the head mesh
    
    void LateUpdate()
    {
        if ( Cheats.BigHeadMode )
        {
            if ( !HeadScaleSet )
            {
                float scale = HeadTransform.localScale.x * Cheats.BigHeadModeScale;
                HeadScale = new Vector3(scale, scale, scale);
                HeadScaleSet = true;
            }
            HeadTransform.localScale = HeadScale;
        }
        
    }
}
