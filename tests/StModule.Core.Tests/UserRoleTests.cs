/*
 * Checks that User and Role equality and hash codes follow the name alone, ignoring case, and that
 * MD5Encrypt32 gives 32 uppercase hex digits.
 */
using Xunit;

namespace StModule.Core.Tests
{
    public class UserRoleTests
    {
        [Fact]
        public void NamesThatDifferInCaseAreEqual()
        {
            Assert.Equal(new User(1, "Admin", "p", 1, 9), new User(2, "admin", "q", 2, 1));
            Assert.NotEqual(new User(1, "Admin", "p", 1, 9), new User(1, "Admin2", "p", 1, 9));
            Assert.Equal(new Role(1, "Operator", "d", "a"), new Role(2, "OPERATOR", "e", "b"));
            Assert.NotEqual(new Role(1, "Operator", "d", "a"), new Role(1, "Engineer", "d", "a"));
            // Equal objects must share a hash code, so mixed-case duplicates collapse in sets and
            // dictionaries.
            Assert.Equal(new User(1, "Admin", "p", 1, 9).GetHashCode(), new User(2, "admin", "q", 2, 1).GetHashCode());
            Assert.Equal(new Role(1, "Operator", "d", "a").GetHashCode(), new Role(2, "OPERATOR", "e", "b").GetHashCode());
        }

        [Fact]
        public void MD5Encrypt32GivesAll32Digits()
        {
            Assert.Equal("21232F297A57A5A743894A0E4A801FC3", User.MD5Encrypt32("admin"));
        }
    }
}
