/*
 * Stores the DamagerParameter given at construction; the second constructor also accepts an ASGo
 * but keeps only the parameter.
 */
using plug;

namespace soldier
{
    /// <summary>
    /// 组件功能的具体实现
    /// </summary>
    public class DamagerRealize : IDamager, other.IPlug
    {
        /// <summary>
        /// Get-only, so the parameter is fixed once it is constructed.
        /// </summary>
        public DamagerParameter DamagerParameter { get; }

        public DamagerRealize(DamagerParameter parameter)
        {
            this.DamagerParameter = parameter;
        }

        public DamagerRealize(other.ASGo go, DamagerParameter parameter)
        {
            this.DamagerParameter = parameter;
        }
    }
}
