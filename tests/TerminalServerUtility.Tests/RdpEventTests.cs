/*
 * Checks that each RDP wrapper control raises its own .NET events when its event multicaster
 * receives the ActiveX callbacks. One Recorder is attached to every event that the control
 * declares, and all of them write to a shared log. The test then plays every IMsTscAxEvents
 * callback in a fixed order and compares the log with the expected event names and arguments. The
 * handler also sets the out-style answers to true, and the test checks that these answers come
 * back through the callback's out parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AxMSTSCLib;
using MSTSCLib;
using Xunit;

namespace TerminalServerUtility.Tests
{
    /// <summary>
    /// Opening an RDP session, as far as it runs here: the control's callbacks reach the RDP
    /// window as the wrapper's own events, through the multicaster that the wrapper creates.
    /// </summary>
    public class RdpEventTests
    {
        /// <summary>
        /// Records one event firing as "Name:arg1,arg2". It also sets the answer fields that a
        /// handler is expected to fill in.
        /// </summary>
        private class Recorder
        {
            public string Event;
            /// <summary>
            /// This list is shared by every Recorder, so the whole run forms one ordered log.
            /// </summary>
            public List<string> Log;

            public void Handle(object sender, object e)
            {
                // Payload-free events pass an EventArgs and log nothing after the colon. Other
                // events log their public field values in reflection order, which the expected
                // strings rely on.
                string fields = e is EventArgs ? "" : string.Join(",", e.GetType().GetFields().Select(f => f.GetValue(e)));
                Log.Add(Event + ":" + fields);
                // The log line is written before the answer is set. That is why the expected log
                // shows "OnConfirmClose:False", while allowClose still comes back true.
                foreach (string answer in new[] { "pfAllowClose", "pfContinueLogon" })
                    if (e.GetType().GetField(answer) != null) e.GetType().GetField(answer).SetValue(e, true);
            }
        }

        [Theory]
        [InlineData(typeof(AxMsRdpClient2), typeof(AxMsRdpClient2EventMulticaster))]
        [InlineData(typeof(AxMsRdpClient), typeof(AxMsRdpClientEventMulticaster))]
        [InlineData(typeof(AxMsTscAx), typeof(AxMsTscAxEventMulticaster))]
        public void EachCallbackRaisesItsOwnEventWithItsArguments(Type control, Type multicaster)
        {
            object client = Activator.CreateInstance(control);
            List<string> log = new List<string>();
            // Only events declared on the control itself are hooked, not the ones inherited from
            // its base classes.
            foreach (EventInfo e in control.GetEvents().Where(e => e.DeclaringType == control))
            {
                Recorder recorder = new Recorder { Event = e.Name, Log = log };
                // Handle takes plain object parameters, so one method can be bound to every event
                // handler type.
                e.AddEventHandler(client, Delegate.CreateDelegate(e.EventHandlerType, recorder, typeof(Recorder).GetMethod("Handle")));
            }
            // The multicaster is built around the client, as the wrapper does. Its callbacks then
            // reach the handlers hooked above.
            IMsTscAxEvents events = (IMsTscAxEvents)Activator.CreateInstance(multicaster, client);
            bool allowClose, continueLogon;
            AutoReconnectContinueState reconnect;

            events.OnConnecting();
            events.OnConnected();
            events.OnLoginComplete();
            events.OnDisconnected(5);
            events.OnEnterFullScreenMode();
            events.OnLeaveFullScreenMode();
            events.OnChannelReceivedData("chan", "data");
            events.OnRequestGoFullScreen();
            events.OnRequestLeaveFullScreen();
            events.OnFatalError(7);
            events.OnWarning(8);
            events.OnRemoteDesktopSizeChange(800, 600);
            events.OnIdleTimeoutNotification();
            events.OnRequestContainerMinimize();
            events.OnConfirmClose(out allowClose);
            events.OnReceivedTSPublicKey("key", out continueLogon);
            // No answer is set for the reconnect field, so the log shows its default value.
            events.OnAutoReconnecting(3, 2, out reconnect);

            Assert.Equal(new[] { "OnConnecting:", "OnConnected:", "OnLoginComplete:", "OnDisconnected:5",
                "OnEnterFullScreenMode:", "OnLeaveFullScreenMode:", "OnChannelReceivedData:chan,data",
                "OnRequestGoFullScreen:", "OnRequestLeaveFullScreen:", "OnFatalError:7", "OnWarning:8",
                "OnRemoteDesktopSizeChange:800,600", "OnIdleTimeoutNotification:", "OnRequestContainerMinimize:",
                "OnConfirmClose:False", "OnReceivedTSPublicKey:key,False", "OnAutoReconnecting:3,2," + default(AutoReconnectContinueState) }, log);
            Assert.True(allowClose && continueLogon);
        }
    }
}
