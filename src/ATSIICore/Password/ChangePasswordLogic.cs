/*
 * Decides a change request in a fixed order: first the current password is checked through the
 * model, so a wrong one yields INVALID even when the two new entries differ; only then are the new
 * entries compared.
 */
using System;

namespace ATSIICore.Password
{
    /// <summary>
    /// Changes the password when the current password is correct and the new password
    /// was entered twice the same way.
    /// </summary>
    public class ChangePasswordLogic : IChangePasswordLogic
    {
        private readonly IChangePasswordModel _model;

        public ChangePasswordLogic(IChangePasswordModel model)
        {
            if (model == null)
            {
                throw new ArgumentNullException("model");
            }
            _model = model;
        }

        public EChangePasswordState UpdatePassword(string strCurrentPassword, string strChangedPassword, string strValidatedPassword)
        {
            if (!_model.SubmitPassword(new Password(strCurrentPassword)))
            {
                return EChangePasswordState.INVALID;
            }
            // The comparison is ordinal with null taken as empty. For example, new "abc" and
            // confirmation null compare "abc" to "" and return MISMATCH with nothing stored.
            if (!string.Equals(strChangedPassword ?? string.Empty, strValidatedPassword ?? string.Empty, StringComparison.Ordinal))
            {
                return EChangePasswordState.MISMATCH;
            }
            _model.ChangePassword(new Password(strChangedPassword));
            return EChangePasswordState.SUCCESS;
        }
    }
}
