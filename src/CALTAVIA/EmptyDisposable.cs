/*
 * A disposable whose Dispose does nothing, for places that need an IDisposable.
 */
using System;

namespace CALTAVIA
{
public class EmptyDisposable : IDisposable
{
    public void Dispose()
    {
    }
}
}
