using System;
using Entity.Bean;
using Xunit;

namespace Tests.Entity
{
    public class InkPointTests
    {
        [Fact]
        public void DistanceAndVelocityFollowTheTwoPoints()
        {
            var a = new InkPoint(0, 0, 100, 1000, DateTime.Now, "pen", 0, 0);
            var b = new InkPoint(3, 4, 100, 1020, DateTime.Now, "pen", 3, 4);

            Assert.Equal(5f, a.DistanceTo(b));
            Assert.Equal(250f, a.VelocityTo(b));
            Assert.Equal(0f, a.VelocityTo(a));
        }
    }
}
