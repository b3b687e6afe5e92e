using System.Text.RegularExpressions;
using Microsoft.Practices.EnterpriseLibrary.Validation;

namespace Encore.Validation
{
    /// <summary>
    /// A validator that passes if the specified string conforms to a valid email address format.
    /// </summary>
    public class EmailAddressValidator : Microsoft.Practices.EnterpriseLibrary.Validation.Validator<string>
    {

        /// <summary>
        /// The email address regular expression object used to validate values if this validator.
        /// </summary>
        private Regex emailRegex = new Regex(@"^\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*$", RegexOptions.None);

        /// <summary>
        /// The reference of the max email address length
        /// </summary>
        private const int maxLength = 100;

        /// <summary>
        /// The minimum length of the email address
        /// </summary>
        private const int minLength = 6;

        /// <summary>
        /// These keys are logged as the message whenever no message template was supplied.
        /// </summary>
        private const string emailInvalidFormat = "emailInvalidFormat";
        private const string emailNullOrEmpty = "emailNullOrEmpty";
        private const string emailLength = "emailLength";

        /// <summary>
        /// The range checker
        /// </summary>
        private Microsoft.Practices.EnterpriseLibrary.Validation.Validators.RangeValidator<int> rangeChecker;

        /// <summary>
        /// Initializes a new instance of the <see cref="EmailAddressValidator"/> class.
        /// </summary>
        /// <param name="messageTemplate">The message template.</param>
        public EmailAddressValidator(string messageTemplate)
            : base(messageTemplate, null)
        {
            // Lengths from 6 to 100 characters, both inclusive, pass.
            rangeChecker = new Microsoft.Practices.EnterpriseLibrary.Validation.Validators.RangeValidator<int>(
                minLength, 
                Microsoft.Practices.EnterpriseLibrary.Validation.Validators.RangeBoundaryType.Inclusive, 
                maxLength, 
                Microsoft.Practices.EnterpriseLibrary.Validation.Validators.RangeBoundaryType.Inclusive);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EmailAddressValidator"/> class.
        /// </summary>
        public EmailAddressValidator()
            : this(null)
        {
        }

        /// <summary>
        /// Perform actual validation on the specified <paramref name="emailAddress"/>.
        /// </summary>
        /// <param name="emailAddress">The email address.</param>
        /// <param name="currentTarget">The currently target.</param>
        /// <param name="key">The key.</param>
        /// <param name="validationResults">The validation results.</param>
        protected override void DoValidate(string emailAddress, object currentTarget, string key, Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResults validationResults)
        {
            // Results logged without a key fall back to this fixed one.
            if (string.IsNullOrEmpty(key))
            {
                key = "errInvalidEmailAddress";
            }

            // Null and empty share the "required" path below.
            if (!string.IsNullOrEmpty(emailAddress))
            {
                // make sure we validate the length first
                if (!rangeChecker.Validate(emailAddress.Length).IsValid)
                {
                    // A length failure returns before the format check, so each call logs at most
                    // one result.
                    string emailLengthValidationMessage = null;
                    if (string.IsNullOrEmpty(base.MessageTemplate))
                    {
                        emailLengthValidationMessage = emailLength;
                    }
                    else
                    {
                        emailLengthValidationMessage = base.MessageTemplate;
                    }

                    // let's provide a meaningful message
                    base.LogValidationResult(validationResults, emailLengthValidationMessage, currentTarget, key);
                    return;
                }
                if (!emailRegex.IsMatch(emailAddress))
                {
                    string emailInvalidFormatValidationMessage = null;
                    if (string.IsNullOrEmpty(base.MessageTemplate))
                    {
                        emailInvalidFormatValidationMessage = emailInvalidFormat;
                    }
                    else
                    {
                        emailInvalidFormatValidationMessage = base.MessageTemplate;
                    }

                    // let's provide a meaningful message
                    base.LogValidationResult(validationResults, emailInvalidFormatValidationMessage, currentTarget, key);
                    return;
                }
            }
            else
            {
                string emailNullOrEmptyValidationMessage = null;
                if (string.IsNullOrEmpty(base.MessageTemplate))
                {
                    emailNullOrEmptyValidationMessage = emailNullOrEmpty;
                }
                else
                {
                    emailNullOrEmptyValidationMessage = base.MessageTemplate;
                }

                // an email address is required
                base.LogValidationResult(validationResults, emailNullOrEmptyValidationMessage, currentTarget, key);
            }
        }

        /// <summary>
        /// Gets the default message template.
        /// </summary>
        /// <value>The default message template.</value>
        protected override string DefaultMessageTemplate
        {
            get 
            {
                return "Default EmailAddressValidator error message";
            }
        }
    }
}
