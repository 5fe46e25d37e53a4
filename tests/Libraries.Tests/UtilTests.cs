/*
 * Checks Util's password helpers: a salt is 32 bytes in Base64 and is new on each call. The hash
 * is 40 upper-case hex characters; it repeats for the same salt and password and changes when
 * either of them changes.
 */
using System;
using LanraZo.Util;
using Xunit;

namespace Libraries.Tests
{
    public class UtilTests
    {
        [Fact]
        public void PasswordHashMatchesOnlyTheSamePasswordAndSalt()
        {
            string salt = Util.CreatePasswordSalt();
            Assert.Equal(32, Convert.FromBase64String(salt).Length);
            Assert.NotEqual(salt, Util.CreatePasswordSalt());

            string hash = Util.CreateHashedPassword(salt, "Secret#1");
            Assert.Equal(hash, Util.CreateHashedPassword(salt, "Secret#1"));
            Assert.NotEqual(hash, Util.CreateHashedPassword(salt, "Secret#2"));
            Assert.NotEqual(hash, Util.CreateHashedPassword(Util.CreatePasswordSalt(), "Secret#1"));
            Assert.Matches("^[0-9A-F]{40}$", hash);
        }
    }
}
