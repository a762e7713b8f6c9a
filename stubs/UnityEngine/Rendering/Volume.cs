// Stand-in for Unity's volume framework (com.unity.render-pipelines.core, UnityEngine.Rendering):
// Volume, VolumeProfile, VolumeComponent and their parameters. Nothing is rendered: a profile holds
// its components and each parameter keeps its value and override state.
// In src/Resources a VolumeProfile is {"type": "UnityEngine.Rendering.VolumeProfile", "components":
// ["Resources/path/of/a/component", ...]}, each component being its own ScriptableObject file.
using System;
using System.Collections.Generic;

namespace UnityEngine.Rendering
{
    public class Volume : Behaviour
    {
        [SerializeField] VolumeProfile m_Profile;

        /// <summary>The volume's profile (an empty one is made when none was given).</summary>
        public VolumeProfile profile
        {
            get
            {
                if (m_Profile == null) m_Profile = ScriptableObject.CreateInstance<VolumeProfile>();
                return m_Profile;
            }
            set => m_Profile = value;
        }
    }

    public class VolumeProfile : ScriptableObject
    {
        public List<VolumeComponent> components = new List<VolumeComponent>();

        public bool TryGet<T>(out T component) where T : VolumeComponent
        {
            foreach (VolumeComponent c in components)
            {
                if (c is T found)
                {
                    component = found;
                    return true;
                }
            }
            component = null;
            return false;
        }
    }

    public class VolumeComponent : ScriptableObject
    {
        public bool active { get; set; } = true;
    }

    [Serializable]
    public class VolumeParameter<T>
    {
        [SerializeField] protected T m_Value;

        public VolumeParameter()
        {
        }

        public VolumeParameter(T value, bool overrideState = false)
        {
            m_Value = value;
            this.overrideState = overrideState;
        }

        public bool overrideState { get; set; }

        public virtual T value
        {
            get => m_Value;
            set => m_Value = value;
        }

        /// <summary>Sets the value and marks it as overriding the defaults.</summary>
        public void Override(T x)
        {
            overrideState = true;
            value = x;
        }
    }

    [Serializable]
    public class ColorParameter : VolumeParameter<Color>
    {
        public ColorParameter()
        {
        }

        public ColorParameter(Color value, bool overrideState = false) : base(value, overrideState)
        {
        }
    }
}
