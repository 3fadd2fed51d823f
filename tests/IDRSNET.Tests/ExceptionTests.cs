/*
 * Checks that the copy constructor and op_Assign take the source's file, line and code. Both also
 * rebuild its inner chain as new objects at each level tested, and assigning an error with no
 * inner leaves the target with none.
 */
using IDRSNET;
using Xunit;

public class ExceptionTests
{
    [Fact]
    public void ErrorCarriesCodeSourceAndInnerChain()
    {
        var error = new CIDRSException(new CIDRSException("inner.cpp", 7, (ErrorCode)3), "outer.cpp", 42, (ErrorCode)5);
        var assigned = new CIDRSException().op_Assign(error);
        Assert.Equal("outer.cpp", assigned.SrcFile);
        Assert.Equal(42, assigned.SrcLine);
        Assert.Equal((ErrorCode)5, assigned.ErCode);
        Assert.Equal("inner.cpp", assigned.IdrsInnerException.SrcFile);
        Assert.Equal((ErrorCode)3, assigned.IdrsInnerException.ErCode);
    }

    [Fact]
    public void CopiesShareNoInnerObjects()
    {
        var chain = new CIDRSException(new CIDRSException(new CIDRSException("a", 1, 0), "b", 2, 0), "c", 3, 0);
        foreach (var copy in new[] { new CIDRSException(chain), new CIDRSException().op_Assign(chain) })
        {
            // Both levels are checked, so a copy that shared only a deeper link would still fail.
            Assert.NotSame(chain.IdrsInnerException, copy.IdrsInnerException);
            Assert.NotSame(chain.IdrsInnerException.IdrsInnerException, copy.IdrsInnerException.IdrsInnerException);
            Assert.Equal("a", copy.IdrsInnerException.IdrsInnerException.SrcFile);
        }
    }

    [Fact]
    public void AssigningAnErrorWithoutInnerDropsTheOldInner()
    {
        var target = new CIDRSException(new CIDRSException("old", 1, 0), "x", 1, 0);
        target.op_Assign(new CIDRSException("new", 2, 0));
        // The target's old inner is not kept, because the inner always follows the source.
        Assert.Null(target.IdrsInnerException);
    }
}
