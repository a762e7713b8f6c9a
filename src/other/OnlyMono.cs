using UnityEngine;

namespace other {
    /// <summary>
    /// 测试使用的MonoBehaviour
    /// </summary>
    public class OnlyMono : MonoBehaviour {

    }
}
