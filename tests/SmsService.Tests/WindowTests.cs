/*
 * Drives the real manager window and its dialogs against the shared hosted service. Each test tags
 * its data with a short random string so that it can pick out its own rows among what other tests
 * have stored. WithManagerWindow owns the UI thread. Get reaches controls through their non-public
 * fields. Click stands in for the user, both for the button and for each dialog that button opens,
 * in the order given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SmsService.ContractsWCF;
using SmsService.Entities;
using SmsService.FormUtils;
using Xunit;

namespace SmsService.Tests
{
    /// <summary>
    /// The manager window on a thread of its own, against the hosted service; its buttons are clicked as a user
    /// would, and each modal dialog it opens is answered in turn by the test's handlers.
    /// </summary>
    [Collection("service")]
    public class WindowTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
        private readonly ServiceFixture _svc;
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own 8-character tag.
        /// </summary>
        private readonly string _tag = Guid.NewGuid().ToString("N").Substring(0, 8);

        public WindowTests(ServiceFixture svc)
        {
            _svc = svc;
        }

        internal static T Get<T>(object form, string field)
        {
            return (T)form.GetType().GetField(field, Private).GetValue(form);
        }

        /// <summary>
        /// Raising the click blocks while any modal dialog it opens runs its own message loop. The
        /// WinForms timer still ticks inside that loop, so the handlers can fill in and close each
        /// dialog. A nested Click inside a handler works the same way with its own timer.
        /// </summary>
        private static void Click(object form, string button, params Action<Form>[] dialogs)
        {
            var pending = new Queue<Action<Form>>(dialogs);
            var answered = new List<Form>();
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // answered keeps a dialog that is still closing from being handed to the next
                    // handler.
                    var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && !answered.Contains(f));
                    if (dialog != null && pending.Count > 0)
                    {
                        answered.Add(dialog);
                        pending.Dequeue()(dialog);
                    }
                };
                timer.Start();
                // OnClick is protected, so it is called through reflection. This runs the button's
                // Click handlers without any mouse input.
                typeof(Control).GetMethod("OnClick", Private).Invoke(Get<Control>(form, button), new object[] { EventArgs.Empty });
            }
            // A handler left over means the dialog it expected never opened.
            Assert.Empty(pending);
        }

        /// <summary>
        /// Setting DialogResult closes the modal form and makes ShowDialog return OK.
        /// </summary>
        private static void Ok(Form dialog)
        {
            dialog.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// WinForms needs an STA thread, so the window and every step run on a new one. The steps
        /// can touch controls directly. An exception there is caught and rethrown on the test
        /// thread; otherwise it would not fail the test.
        /// </summary>
        internal static void WithManagerWindow(Action<frmManagerSms> steps)
        {
            Exception error = null;
            var thread = new Thread(() =>
            {
                try
                {
                    using (var window = new frmManagerSms(FormType.Manager))
                    {
                        window.Show();
                        // Show triggers the window's Load, and DoEvents lets the posted messages
                        // run before the steps read the grids.
                        Application.DoEvents();
                        steps(window);
                        window.Close();
                    }
                }
                catch (Exception e)
                {
                    error = e;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            // The wrapper keeps the window-side exception as its inner exception.
            if (error != null)
                throw new Exception("In the window", error);
        }

        private static List<string> Column(DataGridView grid, int cell)
        {
            return grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[cell].Value)).ToList();
        }

        [Fact]
        public void ManagerWindowLoadsItsBoxesFromTheService()
        {
            int id = _svc.Call(s => s.SendMessage("Admin", "5591000", "carregada " + _tag));

            WithManagerWindow(w =>
            {
                Assert.Contains("admin", Column(Get<DataGridView>(w, "dataGridUsers"), 1));
                Assert.Contains(id.ToString(), Column(Get<DataGridView>(w, "dataGridSendMessage"), 0));
                // Accepts singular or plural wording with a count of at least 1, e.g. "1 registro
                // encontrado" or "12 registros encontrados".
                Assert.Matches(@"^[1-9]\d* registros? encontrados?$", Get<Label>(w, "lblRegistrosOut").Text);
            });
        }

        [Fact]
        public void ComposeSendsOneMessagePerRecipientChip()
        {
            string text = "para todos " + _tag;
            List<string> previewed = null;

            WithManagerWindow(w =>
            {
                var chips = Get<FlowLayoutPanel>(w, "flowContactPanel");
                chips.Controls.Add(new ucSuspenseContact("Ana", "5592001"));
                chips.Controls.Add(new ucSuspenseContact("5592002"));
                Get<TextBox>(w, "txtMessage").Text = text;

                // Send opens a preview dialog first and then a completion dialog, so the handlers
                // are given in that order.
                Click(w, "btSend", preview =>
                {
                    previewed = Get<ListBox>(preview, "lstNumbers").Items.Cast<string>().ToList();
                    Ok(preview);
                }, done => done.Close());
            });

            Assert.Equal(2, previewed.Count);
            var filter = new SmsFilter { User = new SmsUser { UserName = "Admin" }, EnableContent = true, Content = text };
            var sent = _svc.Call(s => s.GetSendedMessages(filter, 0, 100));
            // A chip with a name is stored as "name-number". The expected order is the reverse of
            // the order in which the chips were added.
            Assert.Equal(new[] { "5592002", "Ana-5592001" }, sent.Select(m => m.Destiny));
        }

        [Fact]
        public void ImportedListIsSentCompactedOneMessagePerLine()
        {
            string text = "lista importada " + _tag;
            string file = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllLines(file, new[] { "Ana;5594001", "5594002", "Bia;5594003" });
            List<string> previewed = null;

            WithManagerWindow(w =>
            {
                Get<FlowLayoutPanel>(w, "flowContactPanel").Controls.Add(new ucSuspenceFile(file));
                Get<TextBox>(w, "txtMessage").Text = text;

                Click(w, "btSend", preview =>
                {
                    previewed = Get<ListBox>(preview, "lstNumbers").Items.Cast<string>().ToList();
                    Ok(preview);
                }, done => done.Close());
            });
            System.IO.File.Delete(file);

            // The preview lists no numbers for a file recipient, yet every line of the file is
            // still sent, in reverse order, with named lines stored as "name-number".
            Assert.Empty(previewed);
            var filter = new SmsFilter { User = new SmsUser { UserName = "Admin" }, EnableContent = true, Content = text };
            Assert.Equal(new[] { "Bia-5594003", "5594002", "Ana-5594001" }, _svc.Call(s => s.GetSendedMessages(filter, 0, 100)).Select(m => m.Destiny));
        }

        [Fact]
        public void ContactDialogListsPagesAndIncludesTheChosenContact()
        {
            _svc.Call(s =>
            {
                // 501 contacts under the tag fill one page of 500 and leave one on page two. Names
                // are zero-padded so that "500" sorts last, and contact 500's unpadded number
                // equals its name.
                for (int i = 0; i < 501; i++)
                    s.InsertNewContact(_tag + i.ToString("000"), _tag + i);
            });
            string pages = null;
            int firstPage = 0;

            WithManagerWindow(w =>
            {
                Click(w, "btContact", list =>
                {
                    Get<TextBox>(list, "txtFilter").Text = _tag;
                    Click(list, "btSearch");
                    pages = Get<Label>(list, "lblPage").Text;
                    var grid = Get<DataGridView>(list, "dataGridViewContacts");
                    firstPage = grid.Rows.Count;
                    // The link handler is invoked with null sender and arguments to move to page
                    // two, where the only row is contact 500.
                    list.GetType().GetMethod("linkNextPage_LinkClicked", Private).Invoke(list, new object[] { null, null });
                    grid.Rows[0].Selected = true;
                    Click(list, "btInclude");
                    list.Close();
                });

                var chip = Get<FlowLayoutPanel>(w, "flowContactPanel").Controls.OfType<ucSuspenseContact>().Single();
                Assert.Equal(_tag + "500", chip.ContactName);
                Assert.Equal(_tag + "500", chip.ContactNumber);
            });

            // The page label was read before moving on, and the first page held exactly 500 rows.
            Assert.Equal("1 de 2", pages);
            Assert.Equal(500, firstPage);
        }

        [Fact]
        public void ManagerAddsAndRemovesAUser()
        {
            string user = "w" + _tag;

            WithManagerWindow(w =>
            {
                Click(w, "btAddUser", dialog =>
                {
                    Get<TextBox>(dialog, "txtUserName").Text = user;
                    Get<TextBox>(dialog, "txtPassword").Text = "senha";
                    Ok(dialog);
                });
                var grid = Get<DataGridView>(w, "dataGridUsers");
                Assert.True(_svc.Call(s => s.ValidadeUser(user, "senha")));

                // Clearing the selection first leaves only the new user's row selected for
                // removal.
                grid.ClearSelection();
                grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[1].Value == user).Selected = true;
                Click(w, "btRemoveUser");
                Assert.DoesNotContain(user, Column(grid, 1));
            });

            Assert.False(_svc.Call(s => s.ValidadeUser(user, "senha")));
        }

        [Fact]
        public void FilterDialogNarrowsTheOutboxUntilCleared()
        {
            int wanted = _svc.Call(s => s.SendMessage("Admin", "5593001", "filtrada " + _tag));

            WithManagerWindow(w =>
            {
                var grid = Get<DataGridView>(w, "dataGridSendMessage");
                Click(w, "btFilterOut", dialog =>
                {
                    Get<CheckBox>(dialog, "chContent").Checked = true;
                    Get<TextBox>(dialog, "txtContent").Text = "filtrada " + _tag;
                    Ok(dialog);
                });
                Assert.Equal(new[] { wanted.ToString() }, Column(grid, 0));
                // While a filter is active the refresh button is relabelled. Clicking it clears
                // the filter, reloads the full outbox and restores "Atualizar".
                Assert.Equal("Limpar Filtro", Get<Button>(w, "btUpdateSend").Text);

                Click(w, "btUpdateSend");
                Assert.True(grid.Rows.Count > 1);
                Assert.Equal("Atualizar", Get<Button>(w, "btUpdateSend").Text);
            });
        }
    }
}
