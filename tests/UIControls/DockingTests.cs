/*
 * Checks the docking manager end to end on a shown form. Three contents go into document,
 * left-docked and floating states, the layout is saved as XML, and a second window loads it with
 * new contents. The load callback maps each persist string back to a fresh Pad, and the test
 * checks that states, the active document and the floating size come back.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using TelreTia.Common.UIControls;
using Xunit;

namespace Tests.UIControls
{
    [Collection("WinForms")]
    public class DockingTests
    {
        /// <summary>
        /// Name and TabText share one string; the load callback below matches contents by these
        /// names.
        /// </summary>
        private class Pad : Content
        {
            public Pad(string name)
            {
                Name = TabText = name;
            }
        }

        private static DockManager NewMainWindow(out Form main)
        {
            main = new Form { ClientSize = new Size(800, 600) };
            var dock = new DockManager { Dock = DockStyle.Fill };
            main.Controls.Add(dock);
            main.Show();
            return dock;
        }

        [Fact]
        public void Contents_ShownDockedAndFloating_LayoutSavedAndLoadedAgain()
        {
            Form main, main2 = null;
            DockManager dock = NewMainWindow(out main);
            try
            {
                int changes = 0;
                dock.ActiveDocumentChanged += (s, e) => changes++;
                var doc = new Pad("Doc");
                var side = new Pad("Side") { HideOnClose = true };
                // Allowed only to float, so Show without a state puts it in a float window sized
                // from BoundsEx.
                var tool = new Pad("Tool") { AllowedStates = ContentStates.Float, BoundsEx = new Rectangle(40, 50, 465, 142) };

                doc.Show(dock, DockState.Document);
                side.Show(dock, DockState.DockLeft);
                tool.Show(dock);

                Assert.Same(doc, dock.ActiveDocument);
                // Only doc is a document, so the three Show calls raise ActiveDocumentChanged
                // once.
                Assert.Equal(1, changes);
                Assert.True(doc.IsActivated);
                Assert.Equal(DockState.DockLeft, side.DockState);
                Assert.Equal(DockState.Float, tool.DockState);
                Assert.Same(dock, ((FloatWindow)tool.ParentForm).DockPanel);
                Assert.Same(tool.ParentForm, tool.ContentWindow.FloatWindow);
                Assert.Equal(3, dock.Contents.Count);

                // closing hides a content that hides on close
                side.Close();
                Assert.False(side.IsDisposed);
                Assert.Equal(DockState.Hidden, side.DockState);
                Assert.Equal(DockState.DockLeft, side.VisibleState);

                // Saved while side is hidden and doc is still open, so the layout holds all three
                // contents.
                var saved = new MemoryStream();
                dock.SaveAsXml(saved, Encoding.Unicode);

                // any other content goes away on close
                doc.Close();
                Assert.True(doc.IsDisposed);
                Assert.Null(dock.ActiveDocument);
                Assert.Equal(2, dock.Contents.Count);

                DockManager dock2 = NewMainWindow(out main2);
                var doc2 = new Pad("Doc");
                var side2 = new Pad("Side");
                var tool2 = new Pad("Tool");
                // A fresh stream starts at position 0, while saved is left at its end after
                // writing; names that match no Pad return null.
                dock2.LoadFromXml(new MemoryStream(saved.ToArray()), persistString =>
                    persistString == "Doc" ? doc2 : persistString == "Side" ? side2 : persistString == "Tool" ? (IDockContent)tool2 : null);

                Assert.Same(doc2, dock2.ActiveDocument);
                Assert.Equal(DockState.Hidden, side2.DockState);
                Assert.Equal(DockState.DockLeft, side2.VisibleState);
                Assert.Equal(DockState.Float, tool2.DockState);
                // Only the size is checked after the float window is reloaded.
                Assert.Equal(new Size(465, 142), tool2.BoundsEx.Size);
                Assert.Equal(3, dock2.Contents.Count);

                // shown again, a hidden content goes back where it was
                side2.Show(dock2);
                Assert.Equal(DockState.DockLeft, side2.DockState);
                Assert.True(side2.Visible);
            }
            finally
            {
                main.Dispose();
                // main2 stays null when the failure happens before the second window exists.
                if (main2 != null) main2.Dispose();
            }
        }
    }
}
