/*
 * Hosts Service1 over basic HTTP at the address in the first argument, or a localhost default,
 * until a console line is read.
 */
using System;
using System.ServiceModel;

namespace RecursiveService {
	class Program {
		static void Main(string[] args) {
			var address = new Uri(args.Length > 0 ? args[0] : "http://localhost:8080/Service1");
			var host = new ServiceHost(typeof(Service1), address);
			// Exact mode matches the request's host name literally rather than by wildcard.
			host.AddServiceEndpoint(typeof(IService1), new BasicHttpBinding { HostNameComparisonMode = HostNameComparisonMode.Exact }, "");
			host.Open();
			Console.WriteLine("Listening on " + address);
			Console.ReadLine();
			host.Close();
		}
	}
}
