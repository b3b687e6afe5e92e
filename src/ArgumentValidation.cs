using System;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Encore.Validation.Properties;

namespace Encore.Validation
{
    /// <summary>
    /// Provides uniform exception throwing for common argument error conditions.
    /// </summary>
    public sealed class ArgumentValidation
    {
        /// <summary>
        /// Created on first use and then shared by every later call in the process.
        /// </summary>
        private static StringLengthValidator slv;
        private static NotNullValidator nnv;

        /// <summary>Do not instantiate.</summary>
        private ArgumentValidation() { }

        /// <summary>
        /// Gets the <see cref="NotNullValidator"/>.
        /// </summary>
        /// <value>
        /// The <see cref="NotNullValidator"/>.
        /// </value>
        private static NotNullValidator Nnv
        {
            get
            {
                if (nnv == null)
                {
                    nnv = new NotNullValidator();
                }

                return nnv;
            }
        }

        /// <summary>
        /// Gets the <see cref="StringLengthValidator"/>.
        /// </summary>
        /// <value>
        /// The <see cref="StringLengthValidator"/>.
        /// </value>
        private static StringLengthValidator Slv
        {
            get
            {
                if (slv == null)
                {
                    // The minimum length is 1 inclusive and the upper bound is ignored, so only a
                    // zero-length string fails. For example "a" passes and "" fails.
                    slv = new StringLengthValidator
                    (
                        1,
                        RangeBoundaryType.Inclusive,
                        0,
                        RangeBoundaryType.Ignore
                    );
                }

                return slv;
            }
        }

        /// <summary>
        /// Checks the provided string parameter to ensure that it's not an empty string.  If it is empty, throw an exception.
        /// </summary>
        /// <param name="variable">The string to test.</param>
        /// <param name="variableName">Name of the variable being tested.</param>
        /// <exception cref="ArgumentException">Thrown if the parameter is an empty string.</exception>
        public static void CheckForEmptyString(string variable, string variableName)
        {
            // On failure the variable name, when one is given, is appended in parentheses after
            // the resource message.
            if (!Slv.Validate(variable).IsValid)
            {
                if (string.IsNullOrEmpty(variableName))
                {
                    throw new ArgumentException(Resources.ExceptionArgumentEmptyString);
                }
                else
                {
                    throw new ArgumentException(Resources.ExceptionArgumentEmptyString + " (" + variableName + ")");
                }
            }
        }

        /// <summary>
        /// Checks the provided object to test the assertion that it isn't null.  Throws an ArgumentNullException if
        /// the variable is null.  
        /// </summary>
        /// <param name="variable">The variable to be tested.</param>
        /// <param name="variableName">The name of the variable to be tested.  This name will be
        /// incorporated into the message of the exception that is thrown on failure.</param>
        /// <exception cref="ArgumentNullException">Thrown if the parameter is a null reference.</exception>
        public static void CheckForNullReference(object variable, string variableName)
        {
            if (!Nnv.Validate(variable).IsValid)
            {
                if (string.IsNullOrEmpty(variableName))
                {
                    throw new ArgumentNullException(variableName);
                }
                else
                {
                    throw new ArgumentNullException(variableName);
                }
            }
        }

        /// <summary>
        /// Checks that a string used as a name is not null or zero length.
        /// </summary>
        /// <param name="variable">The string being tested.</param>
        /// <param name="variableName">The name of the variable.</param>
        /// <exception cref="InvalidOperationException">Thrown when the variable being tested is null or empty string.</exception>
        public static void CheckForInvalidNullNameReference(string variable, string variableName)
        {
            // Null and zero length are both rejected here. Either case raises
            // InvalidOperationException rather than an argument exception.
            if (!Nnv.Validate(variable).IsValid || !Slv.Validate(variable).IsValid)
            {
                if (string.IsNullOrEmpty(variableName))
                {
                    throw new InvalidOperationException(Resources.ExceptionArgumentNullName);
                }
                else
                {
                    throw new InvalidOperationException(Resources.ExceptionArgumentNullName + " (" + variableName + ")");
                }
            }
        }

        /// <summary>
        /// Checks that the collection contains bytes...
        /// </summary>
        /// <param name="bytes">The byte collection</param>
        /// <param name="variableName">The byte collection name</param>
        public static void CheckForZeroBytes(byte[] bytes, string variableName)
        {
            // the byte collection has to exist first..
            CheckForNullReference(bytes, "bytes");
            // The null check above has already run, so bytes is never null here and only a
            // zero-length array fails. That null check reports the name "bytes" rather than
            // variableName.
            if (bytes.Length == 0)
            {
                if (string.IsNullOrEmpty(variableName))
                {
                    throw new ArgumentException(Resources.ExceptionArgumentNoBytes);
                }
                else
                {
                    throw new ArgumentException(Resources.ExceptionArgumentNoBytes + " (" + variableName + ")");
                }
            }
        }

        /// <summary>
        /// Checks whether the type of the provided variable matches the provided type. 
        /// </summary>
        /// <param name="variable">The variable to test.</param>
        /// <param name="type">The type to match.</param>
        /// <exception cref="ArgumentException">Throws an exception if the provided variable
        /// does not match the provided type, or if there is a problem checking the types.</exception> 
        public static void CheckExpectedType(object variable, Type type)
        {
            CheckForNullReference(variable, "variable");
            CheckForNullReference(type, "type");

            // IsAssignableFrom also accepts derived types and implemented interfaces, so an exact
            // type match is not required. For example a string passes for typeof(object).
            if (!type.IsAssignableFrom(variable.GetType()))
            {
                throw new ArgumentException(Resources.ExceptionArgumentUnexpectedType);
            }
        }

        /// <summary>
        /// Checks to be sure that an enum is of a certain type and has a defined, legitimate value.
        /// </summary>
        /// <param name="enumType">Type of the enum.</param>
        /// <param name="variable">The variable.</param>
        /// <param name="variableName">Name of the variable.</param>
        /// <exception cref="ArgumentException">Thrown if the parameter is of an undefined type.</exception>
        public static void CheckEnumeration(Type enumType, object variable, string variableName)
        {
            CheckForNullReference(variable, "variable");
            CheckForNullReference(enumType, "enumType");

            // Enum.IsDefined throws ArgumentException itself if enumType is not an enum, or if
            // variable is neither that enum nor its underlying type. A combination of flags that
            // is not itself a named value fails.
            if (!Enum.IsDefined(enumType, variable))
            {
                if (string.IsNullOrEmpty(variableName))
                {
                    throw new ArgumentException(Resources.ExceptionArgumentInvalidEnumeration);
                }
                else
                {
                    throw new ArgumentException(Resources.ExceptionArgumentInvalidEnumeration + " (" + variableName + ")");
                }
            }
        }
    }
}
