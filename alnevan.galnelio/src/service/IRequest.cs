/*
 * Requests give an id, context parameters, and XML built for a given session.
 */
using alnevan.galnelio.context;
using alnevan.galnelio.session;

namespace alnevan.galnelio.service {

	public interface IRequest {
		string Id { get; }
		ContextParameterCollection ContextParameters { get; }
		string ToXml(SessionInstance session);
	}
}
