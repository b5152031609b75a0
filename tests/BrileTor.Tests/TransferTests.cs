/*
 * Checks how the transfer library's states map to TalsaNia's states, and checks the upload-percent
 * arithmetic of SAMailTask. The callback test sets a listener and a user value of 42 on a task and
 * copies that task into unmanaged memory. It then passes the pointer to TalsaNia.Callback and
 * records what each listener hears.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Paprika;
using TalsaNiaSDK;
using Xunit;


namespace BrileTor.Tests
{
    public class TransferTests
    {
        [Theory]
        [InlineData(PaprikaState.PAPRIKA_STATE_FINISHED, PaprikaDetailedState.PAPRIKA_DETAILED_STATE_FINISHED_SUCCESS, TalsaNiaState.TALSANIA_STATE_FINISHED, TalsaNiaDetailedState.TALSANIA_DETAILED_STATE_FINISHED_SUCCESS)]
        [InlineData(PaprikaState.PAPRIKA_STATE_FINISHED, PaprikaDetailedState.PAPRIKA_DETAILED_STATE_FINISHED_CANCEL, TalsaNiaState.TALSANIA_STATE_FINISHED, TalsaNiaDetailedState.TALSANIA_DETAILED_STATE_FINISHED_CANCEL)]
        [InlineData(PaprikaState.PAPRIKA_STATE_ERROR, PaprikaDetailedState.PAPRIKA_DETAILED_STATE_ERROR_NO_EXIST_FILE, TalsaNiaState.TALSANIA_STATE_ERROR, TalsaNiaDetailedState.TALSANIA_DETAILED_STATE_ERROR_NO_EXIST_FILE)]
        [InlineData(PaprikaState.PAPRIKA_STATE_ERROR, PaprikaDetailedState.PAPRIKA_DETAILED_STATE_ERROR_SERVER_NETWORK, TalsaNiaState.TALSANIA_STATE_ERROR, TalsaNiaDetailedState.TALSANIA_DETAILED_STATE_ERROR_SERVER)]
        [InlineData(PaprikaState.PAPRIKA_STATE_PREPARING, PaprikaDetailedState.PAPRIKA_DETAILED_STATE_PREPARING_UPDATED_KEY, TalsaNiaState.TALSANIA_STATE_PREPARING, TalsaNiaDetailedState.TALSANIA_DETAILED_STATE_PREPARING_UPDATED_KEY)]
        [InlineData(PaprikaState.PAPRIKA_STATE_TRANSFERRING, PaprikaDetailedState.PAPRIKA_DETAILED_STATE_TRANSFERRING_ACTIVE, TalsaNiaState.TALSANIA_STATE_TRANSFERRING, TalsaNiaDetailedState.TALSANIA_DETAILED_STATE_TRANSFERRING)]
        [InlineData(PaprikaState.PAPRIKA_STATE_PREPARING, PaprikaDetailedState.PAPRIKA_DETAILED_STATE_PREPARING_REQUEST_KEY, TalsaNiaState.TALSANIA_STATE_UNDEFINED, TalsaNiaDetailedState.TALSANIA_DETAILED_STATE_UNDEFINED)]
        public void CallbackMapsTheLibraryStatesForTheListener(PaprikaState state, PaprikaDetailedState detailed, TalsaNiaState expected, TalsaNiaDetailedState expectedDetailed)
        {
            // The task's own listener hears it, not the add-in's.
            var heard = new List<Tuple<TalsaNiaState, TalsaNiaDetailedState, IntPtr>>();
            // others collects calls to the add-in-wide listener, which is swapped out for the test
            // and restored in finally.
            var others = new List<TalsaNiaState>();
            var saved = ThisAddIn.TalsaNiaMailUploadListener;
            ThisAddIn.TalsaNiaMailUploadListener = (s, d, param, user) => others.Add(s);
            TalsaNiaListener listener = (s, d, param, user) => heard.Add(Tuple.Create(s, d, user));
            try
            {
                var task = new TalsaNiaTask();
                new TalsaNia().SetListener(ref task, ref listener, (IntPtr)42);
                // The task is copied into unmanaged memory so that Callback receives it as its
                // user pointer.
                var userptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(TalsaNiaTask)));
                Marshal.StructureToPtr(task, userptr, false);
                TalsaNia.Callback(state, detailed, IntPtr.Zero, userptr);
                // The request-key preparing state maps to undefined and is not passed on at all.
                // Every other case reaches the task's listener once, with the mapped states and
                // the user value 42.
                if (expected == TalsaNiaState.TALSANIA_STATE_UNDEFINED)
                    Assert.Empty(heard);
                else
                    Assert.Equal(Tuple.Create(expected, expectedDetailed, (IntPtr)42), Assert.Single(heard));
                Assert.Empty(others);
            }
            finally
            {
                ThisAddIn.TalsaNiaMailUploadListener = saved;
                // Keeps the listener delegate reachable until the callback has run.
                GC.KeepAlive(listener);
            }
        }

        [Fact]
        public void UploadPercentCountsOnlyProgressOfTheSameFile()
        {
            // Files of 100 and 300 bytes give 400 bytes in all, and the 150 bytes sent on b count.
            // The report for a carries size 99 instead of 100, so it is ignored, which leaves 150
            // / 400 = 37.5, shown as 37.
            var task = new SAMailTask(null, false, new[] { new SAFileInfo("/tmp/a", 100), new SAFileInfo("/tmp/b", 300) }, null);
            task.UpdateUploadProgress(new TalsaNiaTransferFileInfo { fullPath = "/tmp/b", size = 300, sent = 150 });
            task.UpdateUploadProgress(new TalsaNiaTransferFileInfo { fullPath = "/tmp/a", size = 99, sent = 99 });
            Assert.Equal(37, task.UploadPercent);
        }
    }
}
