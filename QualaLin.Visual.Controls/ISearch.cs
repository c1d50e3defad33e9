/*
 * Single-method contract returning whether to continue.
 */
namespace QualaLin.Visual.Controls
{
    public interface ISearch
    {
        bool IsContinue();
    }
}
