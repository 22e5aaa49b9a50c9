/*
 * Scopes that switch filling off on a hub through its shared _disabledFillCount counter. Each
 * DisableFill adds one when created and removes one on Dispose, so nested scopes stack. An
 * override instead sets the counter outright and restores the saved value on Dispose, so scopes
 * have to be disposed in reverse order of creation.
 */
using System;

namespace alnevan.galnelio.hub
{
    public class DisableFill : IDisposable
    {
        HubInstance _hubInstance;

        internal DisableFill(HubInstance hubInstance)
        {
            _hubInstance = hubInstance;
            _hubInstance._disabledFillCount++;
        }

        public IDisposable Override(bool allowFill)
        {
            return new DisableFillOverride(_hubInstance, allowFill);
        }

        public void Dispose()
        {
            _hubInstance._disabledFillCount--;
        }

        public class DisableFillOverride : IDisposable
        {
            HubInstance _hubInstance;
            int _existingDisableCount;

            /// <summary>
            /// For example, a count of 2 becomes 0 with allowFill true and returns to 2 on Dispose.
            /// </summary>
            public DisableFillOverride(HubInstance hubInstance, bool allowFill)
            {
                _hubInstance = hubInstance;
                _existingDisableCount = _hubInstance._disabledFillCount;
                _hubInstance._disabledFillCount = allowFill ? 0 : 1;
            }

            public void Dispose()
            {
                _hubInstance._disabledFillCount = _existingDisableCount;
            }
        }

    }
}
