/*
 * Each time materialForRendering is read, this Image returns a new copy of the material with a
 * NotEqual stencil comparison.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ui
{
    public class CutOutImage : Image
    {
        public override Material materialForRendering
        {
            get
            {
                var mat = new Material(base.materialForRendering);
                mat.SetInt("_StencilComp", (int)UnityEngine.Rendering.CompareFunction.NotEqual);
                return mat;
            }
        }
    }
}
