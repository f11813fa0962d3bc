using SytaNor.Framework.EntitiesAndCollections.Entities;
using Xunit;

namespace WinApplication.Tests
{
    public class EntitiesTests
    {
        [Fact]
        public void ResultReadsOkReply()
        {
            Result r = new Result("OK - 1234");
            Assert.Equal(Result.SpeditionResultType.Sended, r.JobDone);
        }
    }
}
