using System;
using System.Threading.Tasks;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.service;
using alnevan.galnelio.session;
using alnevan.platformserver;

namespace alnevan.galnelio.Tests
{
    /// <summary>
    /// Starts the stand-in platform server on a free loopback port and signs in through
    /// SessionController, as a caller of the library does.
    /// </summary>
    public sealed class PlatformServerFixture : IDisposable
    {
        public PlatformServer Server { get; }
        public SessionInstance Session { get; }

        public PlatformServerFixture()
        {
            Server = new PlatformServer(PlatformServer.FreePort());
            Server.Start();
            var signIn = Wait<DataResult<SignInResult>>(done => SessionController.SignIn(
                new SignInRequest(Server.BaseUri, "tests", "1.0", "tester", "secret", "en") { ServiceVersion = 2 }, r => done(r)));
            if (!signIn.CompletedWithoutErrors)
            {
                throw new InvalidOperationException("Sign in against the stand-in failed");
            }
            Session = new SessionInstance(signIn.Result.Session, null, null);
        }

        /// <summary>Controller settings for the signed-in session; handlers run before the call returns.</summary>
        public ControllerSettings Settings
        {
            get { return new ControllerSettings(new ServiceSettings(Session, ThreadingType.Synchronous)); }
        }

        /// <summary>Starts a callback-style call and waits (at most 20 s) for its handler.</summary>
        public static T Wait<T>(Action<Action<T>> start)
        {
            var done = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            start(r => done.TrySetResult(r));
            if (!done.Task.Wait(TimeSpan.FromSeconds(20)))
            {
                throw new TimeoutException("The handler was not called");
            }
            return done.Task.Result;
        }

        public void Dispose()
        {
            Server.Dispose();
        }
    }
}
