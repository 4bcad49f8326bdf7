# Builds and starts the service on a localhost port, then checks that one SOAP call gets the whole nested bag back.
cd "$(dirname "$0")/.." && dotnet build src -v q >&2 || exit 1
url=http://localhost:8731/Service1
coproc mono src/bin/Debug/net48/RecursiveService.exe $url
read -t 60 -u ${COPROC[0]} line
r=$(curl -s --max-time 30 -H 'Content-Type: text/xml' -H 'SOAPAction: "http://tempuri.org/IService1/GetDataUsingDataContract"' -d @test/request.xml $url)
echo >&${COPROC[1]}; wait
if grep -q '>Top object<' <<<"$r" && grep -q '>my object<' <<<"$r" && grep -q '>Category 1</[^>]*><[^>]*ArrayOfKeyValueOfstringanyType">.*>Some property value</[^>]*><[^>]*:int">1<' <<<"$r"; then echo 1 passed, 0 failed; else echo "$r"; echo 0 passed, 1 failed; exit 1; fi
