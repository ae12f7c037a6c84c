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
        }
    }
}
