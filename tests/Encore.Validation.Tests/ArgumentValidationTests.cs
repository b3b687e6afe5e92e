/*
 * Checks the static ArgumentValidation guards. Each bad input raises the expected exception type,
 * with the resource text followed by the variable name in parentheses. Each good input passes
 * without throwing.
 */
using System;
using Xunit;

namespace Encore.Validation.Tests
{
    public class ArgumentValidationTests
    {
        [Fact]
        public void GuardsThrowTheirExceptionWithTheResourceMessageAndName()
        {
            Assert.Equal("Cannot use an empty string for a variable. (city)",
                Assert.Throws<ArgumentException>(() => ArgumentValidation.CheckForEmptyString("", "city")).Message);
            // With a null name the parenthesised suffix is left off, so only the resource text
            // remains.
            Assert.Equal("Cannot use an empty string for a variable.",
                Assert.Throws<ArgumentException>(() => ArgumentValidation.CheckForEmptyString("", null)).Message);
            Assert.Equal("city", Assert.Throws<ArgumentNullException>(() => ArgumentValidation.CheckForNullReference(null, "city")).ParamName);
            Assert.Equal("First and last name cannot be empty for MCWebUser. (first)",
                Assert.Throws<InvalidOperationException>(() => ArgumentValidation.CheckForInvalidNullNameReference("", "first")).Message);
            // A null name throws too, not only an empty one.
            Assert.Throws<InvalidOperationException>(() => ArgumentValidation.CheckForInvalidNullNameReference(null, "first"));
            Assert.Equal("No bytes in byte array. (data)",
                Assert.Throws<ArgumentException>(() => ArgumentValidation.CheckForZeroBytes(new byte[0], "data")).Message);
            // A null array reports the parameter name bytes, not the variable name data that was
            // passed in.
            Assert.Equal("bytes", Assert.Throws<ArgumentNullException>(() => ArgumentValidation.CheckForZeroBytes(null, "data")).ParamName);
            Assert.Equal("Variable clearly not of expected type.",
                Assert.Throws<ArgumentException>(() => ArgumentValidation.CheckExpectedType(1, typeof(string))).Message);
            // 9 lies outside DayOfWeek, whose defined values run from 0 to 6.
            Assert.Equal("Illegal enumeration type value. (day)",
                Assert.Throws<ArgumentException>(() => ArgumentValidation.CheckEnumeration(typeof(DayOfWeek), 9, "day")).Message);
        }

        [Fact]
        public void GuardsPassGoodInput()
        {
            ArgumentValidation.CheckForEmptyString("a", "city");
            ArgumentValidation.CheckForNullReference(new object(), "value");
            ArgumentValidation.CheckForInvalidNullNameReference("Ann", "first");
            // A one-byte array passes even though that byte is zero, because the guard counts
            // bytes rather than their values.
            ArgumentValidation.CheckForZeroBytes(new byte[] { 0 }, "data");
            ArgumentValidation.CheckExpectedType("text", typeof(object));
            ArgumentValidation.CheckEnumeration(typeof(DayOfWeek), DayOfWeek.Friday, "day");
        }
    }
}
