/*
 * Tests jobs that cross a process or machine boundary: a remoting call over a loopback TCP
 * channel, modal message boxes closed from a timer, sends to message queues, and mapping and
 * dropping network shares. The remoting test undoes its channel registration, published object and
 * console redirection in finally, so a failed assertion leaves nothing behind for later tests.
 * Both message box tests go through AnswerBox. The queue tests read back through ReceiveFrom,
 * which waits at most ten seconds.
 */
using System;
using System.Collections;
using System.IO;
using System.Messaging;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Threading;
using System.Windows.Forms;
using Message = System.Messaging.Message;
using RemotingSamples;
using SHARE.AGENT;
using SHARE.Utility;
using Xunit;

namespace Share.Tests
{
    // Jobs that reach another host or a stand-in: remoting, a message box under Xvfb, RabbitMQ for
    // MSMQ, net.exe and NetApi32.dll.
    public class HostTests
    {
        [Fact]
        public void ForwardMePrintsOnItsHostThroughARemotingProxy()
        {
            // Port 0 lets the system pick a free port; bindTo and machineName keep the listener
            // and the URL it publishes on the loopback address.
            Hashtable loopback = new Hashtable { { "port", 0 }, { "bindTo", "127.0.0.1" }, { "machineName", "127.0.0.1" } };
            TcpChannel channel = new TcpChannel(loopback, null, null);
            // The channel must be unregistered in finally, because registering a second channel
            // with the same name in the application domain throws.
            ChannelServices.RegisterChannel(channel, false);
            // The real writer is kept so finally can put it back; otherwise later tests would
            // write into this StringWriter.
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            ForwardMe host = new ForwardMe();
            try
            {
                RemotingServices.Marshal(host, "ForwardMe");
                // The URL carries the port the system chose, so it is read back from the channel
                // instead of being built by hand.
                string url = channel.GetUrlsForUri("ForwardMe")[0];
                ForwardMe proxy = (ForwardMe)Activator.GetObject(typeof(ForwardMe), url);
                // Output is redirected only just before the call, so the capture holds what CallMe
                // writes on the serving side, which shares this process's Console.
                Console.SetOut(output);
                proxy.CallMe("hello from the client");
                // The proxy check shows the call went through remoting and not straight to the
                // local object.
                Assert.True(RemotingServices.IsTransparentProxy(proxy));
                Assert.Contains("hello from the client", output.ToString());
            }
            finally
            {
                Console.SetOut(console);
                RemotingServices.Disconnect(host);
                ChannelServices.UnregisterChannel(channel);
            }
        }

        // Shows the box on its own thread, and from a timer on that thread answers it with the
        // given result; gives the box's title and what the call returned, or fails after 20 s.
        private static string AnswerBox(DialogResult answer, Func<DialogResult> show, out DialogResult returned)
        {
            // The box thread writes both locals, and they are read only after Join returns, which
            // orders those writes before the reads.
            string title = null;
            DialogResult result = DialogResult.None;
            Thread thread = new Thread(() =>
            {
                // A Windows Forms timer ticks on the thread that created it whenever that thread
                // pumps messages; the box's modal loop pumps them, so Tick runs while show() is
                // still blocked.
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    // The first open form is taken as the box. The timer is stopped first so a
                    // later tick cannot act again, and setting DialogResult ends the modal loop.
                    // With no form open yet, nothing happens and the next tick 200 ms later tries
                    // again.
                    foreach (Form form in Application.OpenForms)
                    {
                        timer.Stop();
                        title = form.Text;
                        form.DialogResult = answer;
                        return;
                    }
                };
                timer.Start();
                result = show();
                timer.Dispose();
            });
            thread.IsBackground = true;
            // Forms need a single-threaded apartment. The thread is background so a box that never
            // closes does not keep the process alive once Join gives up.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(20000), "the message box was not closed");
            returned = result;
            return title;
        }

        [Fact]
        public void XMsgBoxShowsATitledBoxUntilItIsAnswered()
        {
            DialogResult returned;
            // Warning returns nothing, so the lambda supplies OK itself, and only the title is
            // checked.
            string title = AnswerBox(DialogResult.OK, () => { XMsgBox.Warning("disk nearly full"); return DialogResult.OK; }, out returned);
            Assert.Equal("警告", title);
        }

        [Fact]
        public void XMsgBoxQuestionReturnsTheAnswer()
        {
            DialogResult returned;
            // Answering No checks that Question hands the box's result back to its caller.
            string title = AnswerBox(DialogResult.No, () => XMsgBox.Question("delete it?"), out returned);
            Assert.Equal("询问", title);
            Assert.Equal(DialogResult.No, returned);
        }

        private static Message ReceiveFrom(string queueName)
        {
            MessageQueue queue = new MessageQueue(queueName);
            // The formatter must list string so that the XML body reads back as the text that was
            // sent.
            queue.Formatter = new XmlMessageFormatter(new Type[] { typeof(string) });
            return queue.Receive(TimeSpan.FromSeconds(10));
        }

        [Fact]
        public void MSMQAgentSendsToTheConfiguredQueue()
        {
            string result = null;
            // The result text is the assertion message, so a refused send shows its reason.
            Assert.True(MSMQAgent.SendMessageToQueue("<job>1</job>", ref result), result);
            Assert.Equal("<job>1</job>", ReceiveFrom(@".\private$\sharetests").Body);
            Assert.StartsWith(@"sent to .\private$\sharetests", result);
        }

        [Fact]
        public void MSMQAgentSendsALabelledMessageWhenTracingIsOn()
        {
            string queue = @".\private$\sharetests_label";
            // The last argument is the tracing flag: with "0" nothing is expected in the queue, so
            // the first message received must be the one sent with "1".
            new MSMQAgent().SendMessageToQueueAgent("not sent", "L0", queue, "0");
            new MSMQAgent().SendMessageToQueueAgent("sent", "L1", queue, "1");
            Message message = ReceiveFrom(queue);
            Assert.Equal("L1", message.Label);
            Assert.Equal("sent", message.Body);
        }

        [Fact]
        public void MSMQAgentReportsAQueueNameItCannotUse()
        {
            string result = null;
            // A direct TCP format name for a queue that is not there is expected to fail and leave
            // a reason in result.
            Assert.False(MSMQAgent.SendMessageToQueue("x", @"FormatName:DIRECT=TCP:127.0.0.1\private$\q", ref result));
            Assert.NotEqual("", result);
        }

        [Fact]
        public void ServerConnetAgentLogsOnToTheConfiguredServer()
        {
            string err = "";
            Assert.True(ServerConnetAgent.CheckConnection(ref err), err);
            // The log in err must show the server path with the password masked as four asterisks.
            Assert.Contains(@"net  use  \\127.0.0.1  ****", err);
        }

        [Fact]
        public void ServerConnetAgentReportsAnUnreachableServerWithoutThePassword()
        {
            string err = "";
            // With an explicit host, user and password, err must begin with the host, carry
            // net.exe's error text and never contain the password.
            Assert.False(ServerConnetAgent.CheckConnection(ref err, "no-such-host.invalid", "EXAMPLE\\ops", "s3cret"));
            Assert.StartsWith("no-such-host.invalid", err);
            Assert.Contains("System error 53", err);
            Assert.DoesNotContain("s3cret", err);
        }

        [Fact]
        public void ServerConnetAgentMapsDrivePathsToTheServersShares()
        {
            // The drive letter becomes the server's administrative share (C: becomes C$). The
            // setting variant swaps the drive letter for the given one, and a lowercase letter is
            // swapped as well.
            Assert.Equal(@"\\127.0.0.1\C$\Data\a.txt", ServerConnetAgent.ReplaceNetWorkPath(@"C:\Data\a.txt"));
            Assert.Equal(@"E:\Logs", ServerConnetAgent.ReplaceNetWorkPathForSetting(@"d:\Logs", "E"));
        }

        [Fact]
        public void NetUseAgentMapsAndDropsAShare()
        {
            int code;
            string msg;
            // Mapping, dropping and mapping again checks that DeleteRecord really frees the local
            // name for reuse.
            Assert.True(NetUseAgent.Instance.UseRecord("ops", "pw", "T:", @"\\127.0.0.1\share", out code, out msg));
            NetUseAgent.DeleteRecord("T:");
            Assert.True(NetUseAgent.Instance.UseRecord("ops", "pw", "T:", @"\\127.0.0.1\share", out code, out msg));
            NetUseAgent.DeleteRecord("T:");
        }

        [Fact]
        public void NetUseAgentRefusesATakenNameAndAnUnknownOne()
        {
            int code;
            string msg;
            // This mapping is not asserted; the finally below drops it whatever the inner checks
            // do.
            NetUseAgent.Instance.UseRecord("ops", "pw", "U:", @"\\127.0.0.1\share", out code, out msg);
            try
            {
                // Mapping a local name that is already in use must throw a plain Exception whose
                // text is ErrorCodeHandler's text for NetHasExisted, ending with the numeric code.
                Exception taken = Assert.Throws<Exception>(() => NetUseAgent.Instance.UseRecord("ops", "pw", "U:", @"\\localhost\other", out code, out msg));
                Assert.Equal(NetUseAgent.ErrorCodeHandler(NetUseAgent.NetHasExisted), taken.Message);
                Assert.EndsWith("Win32 Error Code:85", taken.Message);
            }
            finally
            {
                NetUseAgent.DeleteRecord("U:");
            }
            // Once U: has been dropped, dropping it again must fail because the name is no longer
            // in use.
            Exception unknown = Assert.Throws<Exception>(() => NetUseAgent.DeleteRecord("U:"));
            Assert.EndsWith("Win32 Error Code:2250", unknown.Message);
            // A server path with no share name is refused with the NetNotFound text.
            Exception badName = Assert.Throws<Exception>(() => NetUseAgent.Instance.UseRecord("ops", "pw", "V:", @"\\127.0.0.1", out code, out msg));
            Assert.Equal(NetUseAgent.ErrorCodeHandler(NetUseAgent.NetNotFound), badName.Message);
        }
    }
}
