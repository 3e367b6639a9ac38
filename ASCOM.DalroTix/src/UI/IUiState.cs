/*
 * Declares a named UI state with hooks for entering and exiting it.
 */
namespace ASCOM.DalroTix.UI
{
    public interface IUiState
    {
        string Name { get; }
        void OnExit();
        void OnEnter();
    }
}
