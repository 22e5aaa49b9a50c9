// A caller of the library: signs in to the platform's server given as the first argument, sends a
// command, saves an entity through a data source and reads it back, and prints the results.
using System;
using System.Linq;
using System.Threading.Tasks;
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.data;
using alnevan.galnelio.entity;
using alnevan.galnelio.service;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.service.get;
using alnevan.galnelio.service.save;
using alnevan.galnelio.session;

namespace Example
{
    public static class Program
    {
        /// <summary>
        /// Returns 1 when sign-in fails and 0 otherwise. Each server call goes through wait, so
        /// every step finishes before the next one starts, and a step that gets no answer within 30
        /// seconds ends the run with a TimeoutException.
        /// </summary>
        public static int Main(string[] args)
        {
            // With no arguments the program uses a local default server and the user name
            // "example"; a second argument replaces the user name.
            var server = args.Length > 0 ? args[0] : "http://127.0.0.1:5180";
            var userName = args.Length > 1 ? args[1] : "example";

            // The callback hands the sign-in result to wait, which blocks until it arrives; the
            // password is fixed and only the user name varies.
            var signIn = wait<DataResult<SignInResult>>(done => SessionController.SignIn(
                new SignInRequest { AuthServer = server, Username = userName, Password = "example" }, r => done(r)));
            if (!signIn.CompletedWithoutErrors)
            {
                Console.WriteLine("Sign in failed: {0}", signIn.Errors.First().Detail);
                return 1;
            }
            // This session feeds the ControllerSettings that both the command controller and the
            // data source controller below share.
            var session = new SessionInstance(signIn.Result.Session, null, null);
            Console.WriteLine("Signed in as {0}; domains: {1}", session.Session.Username,
                string.Join(", ", signIn.Result.Domains.Select(d => d.Key)));

            var settings = new ControllerSettings(session);
            var command = new Command("Session.GetInfo") { ServiceType = ServiceType.Gateway };
            // Only CompletedWithoutErrors is reported; the content of the command's result is
            // never read.
            var executed = wait<ExecuteResult>(done => new CommandController(settings, null).ExecuteCommand(command, r => done(r)));
            Console.WriteLine("Command {0}: {1}", command.CommandName, executed.CompletedWithoutErrors ? "completed" : "failed");

            var contact = new Entity("Example.Contact");
            contact.SetValueText("Name", "Ada " + userName);
            // Visits holds the length of the user name, for example 7 for the default "example",
            // and the read-back loop prints that value again.
            contact.SetValueInteger("Visits", userName.Length);
            var entitySet = new EntitySet();
            entitySet.AddEntity(contact);
            var dataSource = new DataSource("Example.Contacts");
            var dataSources = new DataSourceController(settings, null);
            var saved = wait<alnevan.galnelio.service.save.SaveResult>(done => dataSources.Save(dataSource, new DataSourceCriteria(dataSource), entitySet, r => done(r)));
            Console.WriteLine("Saved: {0}", saved.CompletedWithoutErrors ? "id " + saved.EntitySet.Entities.First().Key.Id : "failed");

            // The Get reuses the same data source with a new criteria built from it, so the loop
            // prints whatever entities the server returns for "Example.Contacts".
            var read = wait<GetResult>(done => dataSources.Get(dataSource, new DataSourceCriteria(dataSource), r => done(r)));
            foreach (var entity in read.EntitySet.Entities)
            {
                Console.WriteLine("Read back {0} {1}: Name={2}, Visits={3}", entity.EntityDef, entity.Key.Id,
                    entity.GetValueText("Name"), entity.GetValueInteger("Visits"));
            }
            return 0;
        }

        /// <summary>
        /// Turns a callback-style call into a blocking one: start receives a callback that
        /// completes a TaskCompletionSource, and the calling thread waits on that task.
        /// </summary>
        private static T wait<T>(Action<Action<T>> start)
        {
            // RunContinuationsAsynchronously stops continuations of the task from running inline
            // on the thread that invokes the callback.
            var done = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            // TrySetResult keeps only the first result, so a start that calls back twice neither
            // throws nor changes the value.
            start(r => done.TrySetResult(r));
            // If the callback has not run within 30 seconds, this throws TimeoutException rather
            // than returning a default value.
            return done.Task.Wait(TimeSpan.FromSeconds(30)) ? done.Task.Result : throw new TimeoutException("No answer from the server");
        }
    }
}
