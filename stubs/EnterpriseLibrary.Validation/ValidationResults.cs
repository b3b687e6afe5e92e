// A stand-in for the Validation Application Block of Microsoft's Enterprise Library, which no
// registry here serves: only the members that Encore.Validation calls.
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    /// <summary>
    /// The results that one or more validations logged.
    /// </summary>
    public class ValidationResults : IEnumerable<ValidationResult>
    {
        private List<ValidationResult> results = new List<ValidationResult>();

        /// <summary>
        /// Gets whether no result was logged.
        /// </summary>
        public bool IsValid
        {
            get { return this.results.Count == 0; }
        }

        /// <summary>
        /// Gets the number of results.
        /// </summary>
        public int Count
        {
            get { return this.results.Count; }
        }

        internal void AddResult(ValidationResult result)
        {
            this.results.Add(result);
        }

        /// <summary>
        /// Enumerates the results in the order they were logged.
        /// </summary>
        public IEnumerator<ValidationResult> GetEnumerator()
        {
            return this.results.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }

    /// <summary>
    /// One failure: its message, the object validated and the key it was logged under.
    /// </summary>
    public class ValidationResult
    {
        internal ValidationResult(string message, object target, string key)
        {
            this.Message = message;
            this.Target = target;
            this.Key = key;
        }

        /// <summary>Gets the message.</summary>
        public string Message { get; private set; }

        /// <summary>Gets the object that was validated.</summary>
        public object Target { get; private set; }

        /// <summary>Gets the key the result was logged under.</summary>
        public string Key { get; private set; }
    }
}
