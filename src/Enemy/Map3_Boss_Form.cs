/*
 * Four form values for the third-level boss, Form_1 through Form_4.
 */
namespace Enemy
{
    /// <summary>
    /// 三关boss形态
    /// </summary>
    public enum Map3_Boss_Form
    {
        Form_1,
        Form_2,
        Form_3,
        Form_4
    }
}
