/*
 * Checks EventDispatcher's listener bookkeeping inside a fresh Game: one delegate registered twice
 * gets one call per post, removing it twice does no harm, and a listener may remove itself
 * mid-post without stopping the rest.
 */
using System;
using Xunit;

public class EventTests
{
    const EventID Id = EventID.OnPlayerHitLava;

    [Fact]
    public void DuplicateRegistrationIsSkippedAndRemovalStopsCalls()
    {
        using (Game game = new Game())
        {
            int calls = 0;
            Action<object> listener = o => calls++;
            EventDispatcher.Instance.RegisterListener(Id, listener);
            // The second registration of the same delegate adds nothing, so the post below counts
            // 1, not 2.
            EventDispatcher.Instance.RegisterListener(Id, listener);
            EventDispatcher.Instance.PostEvent(Id);
            Assert.Equal(1, calls);
            EventDispatcher.Instance.RemoveListener(Id, listener);
            // Removing a listener that is already gone must not throw.
            EventDispatcher.Instance.RemoveListener(Id, listener);
            EventDispatcher.Instance.PostEvent(Id);
            Assert.Equal(1, calls);
        }
    }

    [Fact]
    public void ListenerRemovingItselfDuringAPostLetsTheOthersRun()
    {
        using (Game game = new Game())
        {
            int self = 0;
            int other = 0;
            // Declared null first so the lambda can name itself in RemoveListener.
            Action<object> once = null;
            once = o =>
            {
                self++;
                EventDispatcher.Instance.RemoveListener(Id, once);
            };
            EventDispatcher.Instance.RegisterListener(Id, once);
            EventDispatcher.Instance.RegisterListener(Id, o => other++);
            EventDispatcher.Instance.PostEvent(Id);
            // The second post reaches only the other listener: self stays at 1 and other reaches
            // 2.
            EventDispatcher.Instance.PostEvent(Id);
            Assert.Equal(1, self);
            Assert.Equal(2, other);
        }
    }
}
