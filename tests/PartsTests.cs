using Xunit;

namespace Tests
{
    public class PartsTests
    {
        [Fact]
        public void ExceptionPropertyNamesTheProperty()
        {
            var ex = new ExceptionUtils.ExceptionProperty("bad", "UserName");
            Assert.Equal("UserName", ex.Property);
            Assert.Equal("bad", ex.Message);
        }
    }
}
