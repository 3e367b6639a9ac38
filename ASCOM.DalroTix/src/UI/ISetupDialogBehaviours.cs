/*
 * Declares the handlers a setup dialog calls for connection-string changes, connect and disconnect
 * requests, rotator and focuser setup, and LED brightness.
 */
namespace ASCOM.DalroTix.UI
{
    interface ISetupDialogBehaviours
    {
        void HandleConnectionStringChanged();
        void HandleConnectRequested();
        void HandleDisconnectRequested();
        void HandleConfigureRotatorRequested();
        void HandleLedBrightnessChange();
        void HandleConfigureFocuserRequested();
    }
}
