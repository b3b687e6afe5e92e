// A stand-in for the Validation Application Block of Microsoft's Enterprise Library, which no
// registry here serves: only the members that Encore.Validation calls.
using System;

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    /// <summary>
    /// How a bound of a range is applied.
    /// </summary>
    public enum RangeBoundaryType
    {
        /// <summary>The bound is not checked.</summary>
        Ignore,
        /// <summary>A value equal to the bound passes.</summary>
        Inclusive,
        /// <summary>A value equal to the bound fails.</summary>
        Exclusive
    }

    /// <summary>
    /// Fails a value outside its bounds.
    /// </summary>
    public class RangeValidator<T> : Validator<T> where T : IComparable
    {
        private T lowerBound;
        private RangeBoundaryType lowerBoundType;
        private T upperBound;
        private RangeBoundaryType upperBoundType;

        /// <summary>
        /// Initializes a new instance of the <see cref="RangeValidator{T}"/> class.
        /// </summary>
        public RangeValidator(T lowerBound, RangeBoundaryType lowerBoundType, T upperBound, RangeBoundaryType upperBoundType)
            : this(lowerBound, lowerBoundType, upperBound, upperBoundType, null)
        {
        }

        internal RangeValidator(T lowerBound, RangeBoundaryType lowerBoundType, T upperBound, RangeBoundaryType upperBoundType, string messageTemplate)
            : base(messageTemplate, null)
        {
            this.lowerBound = lowerBound;
            this.lowerBoundType = lowerBoundType;
            this.upperBound = upperBound;
            this.upperBoundType = upperBoundType;
        }

        internal bool IsInRange(T value)
        {
            int lower = value.CompareTo(this.lowerBound);
            int upper = value.CompareTo(this.upperBound);
            bool lowerPasses = this.lowerBoundType == RangeBoundaryType.Ignore
                || (this.lowerBoundType == RangeBoundaryType.Inclusive ? lower >= 0 : lower > 0);
            bool upperPasses = this.upperBoundType == RangeBoundaryType.Ignore
                || (this.upperBoundType == RangeBoundaryType.Inclusive ? upper <= 0 : upper < 0);
            return lowerPasses && upperPasses;
        }

        /// <summary>
        /// Logs one result when the value is outside the range.
        /// </summary>
        protected override void DoValidate(T objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            if (!this.IsInRange(objectToValidate))
            {
                this.LogValidationResult(validationResults, this.MessageOrDefault, currentTarget, key);
            }
        }

        /// <summary>
        /// Gets the default message template.
        /// </summary>
        protected override string DefaultMessageTemplate
        {
            get { return "The value must fall within the range \"" + this.lowerBound + "\" (" + this.lowerBoundType + ") - \"" + this.upperBound + "\" (" + this.upperBoundType + ")."; }
        }
    }

    /// <summary>
    /// Fails a <see cref="DateTime"/> outside its bounds.
    /// </summary>
    public class DateTimeRangeValidator : RangeValidator<DateTime>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DateTimeRangeValidator"/> class.
        /// </summary>
        public DateTimeRangeValidator(DateTime lowerBound, RangeBoundaryType lowerBoundType, DateTime upperBound, RangeBoundaryType upperBoundType, string messageTemplate)
            : base(lowerBound, lowerBoundType, upperBound, upperBoundType, messageTemplate)
        {
        }
    }
}
