/*
 * Adds and removes UserErrorEvent callbacks that receive user errors.
 */
namespace ATSIICore.Errors

{

    public interface IUserErrorEvent

    {

        void AddUserErrorEventListener(UserErrorEvent del);

        void RemoveUserErrorEventListener(UserErrorEvent del);

    }

}
