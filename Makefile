WcfService1.exe: src/*.cs
	mcs -out:$@ -r:System.Net.Http,System.ServiceModel,System.ServiceModel.Web $^
