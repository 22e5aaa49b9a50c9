/*
 * One progress entry of an activation; Registration appends each StatusMessage to its status text.
 * EndTime is nullable, unlike StartTime.
 */
using System;

namespace alnevan.galnelio.registration
{
    public sealed class ActivationStep
    {
        public long Id { get; set; }
        public long ActivationId { get; set; }
        public string StepName { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime? EndTime { get; set; }
        public string Status { get; set; }
        public string StatusMessage { get; set; }
    }
}
