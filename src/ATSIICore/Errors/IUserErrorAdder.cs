/*
 * Records a user error as an object, or as a message and stack trace.
 */
namespace ATSIICore.Errors

{

    public interface IUserErrorAdder

    {

        void AddUserError(UserError error);



        void AddUserError(string message, string stackTrace);

    }

}
