/*
 * Holds only a nullable last-run time, which stays null unless set.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Galriza.WebAssembly.Model
{
    public class SyncTable
    {
        public DateTime? LastRun { get; set; }
    }
}
