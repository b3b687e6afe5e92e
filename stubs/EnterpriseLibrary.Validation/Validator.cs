// A stand-in for the Validation Application Block of Microsoft's Enterprise Library, which no
// registry here serves: only the members that Encore.Validation calls.
using System;

namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    /// <summary>
    /// The base of every validator: checks a value and logs a <see cref="ValidationResult"/> for each failure.
    /// </summary>
    public abstract class Validator
    {
        private string messageTemplate;

        /// <summary>
        /// Initializes a new instance of the <see cref="Validator"/> class.
        /// </summary>
        /// <param name="messageTemplate">The message template, or null for none.</param>
        /// <param name="tag">The tag (not used by this stand-in).</param>
        protected Validator(string messageTemplate, string tag)
        {
            this.messageTemplate = messageTemplate;
        }

        /// <summary>
        /// Gets the message template given to the constructor, null when none was given.
        /// </summary>
        public string MessageTemplate
        {
            get { return this.messageTemplate; }
        }

        /// <summary>
        /// Gets the message used when no template was given.
        /// </summary>
        protected abstract string DefaultMessageTemplate { get; }

        /// <summary>
        /// Validates <paramref name="target"/> and returns the results.
        /// </summary>
        public ValidationResults Validate(object target)
        {
            ValidationResults validationResults = new ValidationResults();
            this.Validate(target, validationResults);
            return validationResults;
        }

        /// <summary>
        /// Validates <paramref name="target"/>, adding any failure to <paramref name="validationResults"/>.
        /// </summary>
        public void Validate(object target, ValidationResults validationResults)
        {
            this.DoValidate(target, target, null, validationResults);
        }

        /// <summary>
        /// Checks <paramref name="objectToValidate"/> and logs each failure under <paramref name="key"/>.
        /// </summary>
        public abstract void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults);

        /// <summary>
        /// Adds one result to <paramref name="validationResults"/>.
        /// </summary>
        protected void LogValidationResult(ValidationResults validationResults, string message, object target, string key)
        {
            validationResults.AddResult(new ValidationResult(message, target, key));
        }

        /// <summary>
        /// The message template, or the default one when none was given.
        /// </summary>
        internal string MessageOrDefault
        {
            get { return this.messageTemplate ?? this.DefaultMessageTemplate; }
        }
    }

    /// <summary>
    /// A validator for values of type <typeparamref name="T"/>.
    /// </summary>
    public abstract class Validator<T> : Validator
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Validator{T}"/> class.
        /// </summary>
        protected Validator(string messageTemplate, string tag)
            : base(messageTemplate, tag)
        {
        }

        /// <summary>
        /// Hands a null or a <typeparamref name="T"/> on to the typed DoValidate; a value of
        /// another type logs one result.
        /// </summary>
        public sealed override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            if (objectToValidate is T || (objectToValidate == null && default(T) == null))
            {
                this.DoValidate((T)objectToValidate, currentTarget, key, validationResults);
            }
            else
            {
                this.LogValidationResult(validationResults, "The value is not of the expected type " + typeof(T).Name + ".", currentTarget, key);
            }
        }

        /// <summary>
        /// Checks <paramref name="objectToValidate"/> and logs each failure.
        /// </summary>
        protected abstract void DoValidate(T objectToValidate, object currentTarget, string key, ValidationResults validationResults);
    }
}
