/*
 * These tests check the password rules the bus applies for each value of the PasswordPolicy
 * setting. Each test builds a bus whose configuration holds only that one setting, takes its
 * PasswordPolicyHandler, and checks which passwords pass or fail, the failure message, and the
 * list of requirements from GetRequirements.
 */
using System.Collections.Specialized;
using LanraZo.Util;
using SecondOpinion;
using Xunit;

namespace Bus.Tests
{
    public class PasswordPolicyTests
    {
        // The bus reads its settings through IConfigurationManager; this one holds only the policy name.
        class Settings : IConfigurationManager
        {
            /// <summary>
            /// BusWithPolicy fills only this collection, and the other two members give null or the
            /// default, so the policy name is the only setting the bus can read from this fake.
            /// </summary>
            public NameValueCollection AppSettings { get; } = new NameValueCollection();
            public string ConnectionStrings(string name) { return null; }
            public T GetSection<T>(string sectionName) { return default(T); }
        }

        static ISecondOpinionBus BusWithPolicy(string policy)
        {
            var bus = SecondOpinionBus.New();
            var settings = new Settings();
            settings.AppSettings["PasswordPolicy"] = policy;
            // The configuration is set before any test reads PasswordPolicyHandler from the bus.
            bus.Configuration = settings;
            return bus;
        }

        [Fact]
        public void DefaultPolicyNeedsSixCharactersAndNotTheEmail()
        {
            using (var bus = BusWithPolicy("Default"))
            {
                var handler = bus.PasswordPolicyHandler;
                Assert.True(handler.EvaluatePolicyRules(false, "secret", "jane", "jane@example.org").IsSuccess);

                // " abc12 " is seven characters with its spaces but five without them, so failing
                // here means the spaces are not counted toward the six.
                var shortOne = handler.EvaluatePolicyRules(false, " abc12 ", "jane", "jane@example.org");
                Assert.False(shortOne.IsSuccess);
                Assert.Equal("The Password must be at least 6 characters long.", shortOne.Message);

                // The password differs from the email only in letter case, yet it is rejected.
                var email = handler.EvaluatePolicyRules(false, "Jane@Example.org", "jane", "jane@example.org");
                Assert.False(email.IsSuccess);
                Assert.Equal("The Password cannot be the same as your email address.", email.Message);

                // The same empty password passes when the first argument is true and fails when it
                // is false.
                Assert.True(handler.EvaluatePolicyRules(true, "", "jane", "jane@example.org").IsSuccess);
                Assert.False(handler.EvaluatePolicyRules(false, "", "jane", "jane@example.org").IsSuccess);

                Assert.Equal(new[] { "The Password must be at least 6 characters long.", "The Password cannot be the same as your email address." },
                             handler.GetRequirements());
            }
        }

        [Fact]
        public void ComplexPoliciesNeedLengthAndEveryCharacterClass()
        {
            using (var bus1 = BusWithPolicy("Complex1"))
            using (var bus2 = BusWithPolicy("Complex2"))
            {
                var c1 = bus1.PasswordPolicyHandler;
                var c2 = bus2.PasswordPolicyHandler;

                // "Abcdefghijk1!x" is exactly 14 characters and has an uppercase letter, a
                // lowercase letter, a digit and a symbol, so it meets Complex1; the 8-character
                // "Abcdef1!" is too short for Complex1 but passes Complex2.
                Assert.True(c1.EvaluatePolicyRules(false, "Abcdefghijk1!x", "jane", null).IsSuccess);
                Assert.Equal("The Password must be at least 14 characters long.", c1.EvaluatePolicyRules(false, "Abcdef1!", "jane", null).Message);
                Assert.True(c2.EvaluatePolicyRules(false, "Abcdef1!", "jane", null).IsSuccess);

                // Each of the next four passwords is long enough and lacks exactly one character
                // class, so the message names the missing class.
                Assert.Equal("The Password must contain at least 1 uppercase character(s).", c2.EvaluatePolicyRules(false, "abcdef1!", "jane", null).Message);
                Assert.Equal("The Password must contain at least 1 lowercase character(s).", c2.EvaluatePolicyRules(false, "ABCDEF1!", "jane", null).Message);
                Assert.Equal("The Password must contain at least 1 symbol(s).", c2.EvaluatePolicyRules(false, "Abcdefg1", "jane", null).Message);
                Assert.Equal("The Password must contain at least 1 number(s).", c1.EvaluatePolicyRules(false, "Abcdefghijklm!", "jane", null).Message);

                // The five requirements are the length rule and the four character-class rules,
                // and for Complex2 the length rule comes first.
                Assert.Equal(5, c1.GetRequirements().Count);
                Assert.Equal("The Password must be at least 8 characters long.", c2.GetRequirements()[0]);
            }
        }
    }
}
