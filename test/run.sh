# Builds and starts the service on localhost; a SOAP call and a WCF client must get the whole nested bag back.
cd "$(dirname "$0")/.." && dotnet build src -v q >&2 || exit 1
url=http://localhost:8731/Service1
exe=src/bin/Debug/net48/RecursiveService.exe
coproc mono $exe $url
read -t 60 -u ${COPROC[0]} line
r=$(curl -s --max-time 30 -H 'Content-Type: text/xml' -H 'SOAPAction: "http://tempuri.org/IService1/GetDataUsingDataContract"' -d @test/request.xml $url)
c=$(csharp -r:System.ServiceModel -r:$exe <<<"using System.ServiceModel;
ChannelFactory<RecursiveService.IService1>.CreateChannel(new BasicHttpBinding(),new EndpointAddress(\"$url\")).GetDataUsingDataContract().Properties")
echo >&${COPROC[1]}; wait
if grep -q '>Top object<' <<<"$r" && [ "$c" = '{{ "Name", "my object" }, { "Category 1", {{ "Name", "Category 1" }, { "Some property value", 1 }} }}' ]; then echo 1 passed, 0 failed; else echo "$r$c"; echo 0 passed, 1 failed; exit 1; fi
