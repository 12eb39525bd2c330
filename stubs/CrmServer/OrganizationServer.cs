// Stand-in for the CRM 2011 Organization service, which can't be had here: a small SOAP server on loopback that
// answers the calls of OrganizationServiceClient from an organization's metadata (metadata.xml, or a file named
// on the command line) and from records it keeps in memory, and keeps the ribbon diffs that the RibbonEditor
// stand-in posts. Start: dotnet run --project stubs/CrmServer -- --urls http://127.0.0.1:5555 [metadata file]
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using CopyRecordSettingsAreaNew.CrmService;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace CrmServer
{
    public class OrganizationServer : IDisposable
    {
        private const string ServicesNamespace = "http://schemas.microsoft.com/xrm/2011/Contracts/Services";
        private WebApplication app;
        private ObservableCollection<EntityMetadata> metadata;
        public Dictionary<Guid, Entity> Records = new Dictionary<Guid, Entity>();
        public Dictionary<string, string> RibbonDiffs = new Dictionary<string, string>();

        public static void Main(string[] args)
        {
            int urls = Array.IndexOf(args, "--urls");
            string url = urls >= 0 ? args[urls + 1] : "http://127.0.0.1:5555";
            string metadataPath = args.Where((arg, i) => !arg.StartsWith("--") && i != urls + 1).FirstOrDefault() ?? Path.Combine(AppContext.BaseDirectory, "metadata.xml");
            OrganizationServer server = Start(url, metadataPath);
            Console.WriteLine("CRM stand-in listening on " + url + ", metadata from " + metadataPath);
            server.app.WaitForShutdown();
        }
        public static OrganizationServer Start(string url, string metadataPath)
        {
            OrganizationServer server = new OrganizationServer();
            using (FileStream file = File.OpenRead(metadataPath))
                server.metadata = (ObservableCollection<EntityMetadata>)new DataContractSerializer(typeof(ObservableCollection<EntityMetadata>)).ReadObject(file);
            WebApplicationBuilder builder = WebApplication.CreateBuilder();
            builder.WebHost.UseUrls(url);
            builder.Logging.ClearProviders();
            server.app = builder.Build();
            server.app.Run(server.Handle);
            server.app.StartAsync().Wait();
            return server;
        }
        public void Dispose()
        {
            this.app.StopAsync().Wait();
        }
        private async Task Handle(HttpContext context)
        {
            string path = context.Request.Path.Value;
            int ribbon = path.IndexOf("/RibbonDiffXml/");
            if (ribbon >= 0)
            {
                string entityName = path.Substring(ribbon + "/RibbonDiffXml/".Length);
                string ribbonDiff;
                if (HttpMethods.IsPost(context.Request.Method))
                {
                    string content = await new StreamReader(context.Request.Body).ReadToEndAsync();
                    lock (this.RibbonDiffs)
                        this.RibbonDiffs[entityName] = content;
                }
                else if (this.RibbonDiffs.TryGetValue(entityName, out ribbonDiff))
                    await context.Response.WriteAsync(ribbonDiff);
                else
                    context.Response.StatusCode = 404;
            }
            else if (HttpMethods.IsPost(context.Request.Method) && path.EndsWith("/XRMServices/2011/Organization.svc/web"))
            {
                MemoryStream body = new MemoryStream();
                await context.Request.Body.CopyToAsync(body);
                body.Position = 0;
                Message reply;
                try
                {
                    reply = this.Reply(Message.CreateMessage(XmlReader.Create(body), int.MaxValue, MessageVersion.Soap11));
                }
                catch (Exception ex)
                {
                    reply = Message.CreateMessage(MessageVersion.Soap11, new FaultCode("Client"), ex.Message, (string)null);
                    context.Response.StatusCode = 500;
                }
                MemoryStream output = new MemoryStream();
                using (XmlWriter writer = XmlWriter.Create(output, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
                    reply.WriteMessage(writer);
                context.Response.ContentType = "text/xml; charset=utf-8";
                await context.Response.Body.WriteAsync(output.ToArray());
            }
            else
                context.Response.StatusCode = 404;
        }
        private Message Reply(Message request)
        {
            XmlDictionaryReader reader = request.GetReaderAtBodyContents();
            string operation = reader.LocalName;
            reader.ReadStartElement();
            object result = null;
            lock (this.Records)
            {
                // Only Execute, RetrieveMultiple, Create, Update and Delete are answered;
                // Retrieve, Associate and the other operations the CRM service offers get a fault
                // here.
                switch (operation)
                {
                    case "Execute":
                        result = this.Execute((OrganizationRequest)Read(reader, "request", typeof(OrganizationRequest)));
                        break;
                    case "RetrieveMultiple":
                        result = this.RetrieveMultiple((QueryExpression)Read(reader, "query", typeof(QueryExpression)));
                        break;
                    case "Create":
                        result = this.Create((Entity)Read(reader, "entity", typeof(Entity)));
                        break;
                    case "Update":
                        this.Update((Entity)Read(reader, "entity", typeof(Entity)));
                        break;
                    case "Delete":
                        this.Delete((string)Read(reader, "entityName", typeof(string)), (Guid)Read(reader, "id", typeof(Guid)));
                        break;
                    default:
                        throw new FaultException("The operation " + operation + " is not supported.");
                }
            }
            StringBuilder xml = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(xml, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                writer.WriteStartElement(operation + "Response", ServicesNamespace);
                if (result != null)
                    new DataContractSerializer(result.GetType(), operation + "Result", ServicesNamespace).WriteObject(writer, result);
                writer.WriteEndElement();
            }
            return Message.CreateMessage(MessageVersion.Soap11, null, XmlReader.Create(new StringReader(xml.ToString())));
        }
        private static object Read(XmlDictionaryReader reader, string name, Type type)
        {
            return new DataContractSerializer(type, name, ServicesNamespace).ReadObject(reader);
        }
        private OrganizationResponse Execute(OrganizationRequest request)
        {
            OrganizationResponse response = new OrganizationResponse { ResponseName = request.RequestName, Results = new ParameterCollection() };
            // Only RetrieveAllEntities and RetrieveEntity are handled; any other request name
            // faults, whereas CRM executes many more requests.
            if (request.RequestName == "RetrieveAllEntities")
                response.Results["EntityMetadata"] = new ObservableCollection<EntityMetadata>(this.metadata.Select(entity => Filter(entity, (EntityFilters)request["EntityFilters"])));
            else if (request.RequestName == "RetrieveEntity")
                response.Results["EntityMetadata"] = Filter(this.Metadata((string)request["LogicalName"]), (EntityFilters)request["EntityFilters"]);
            else
                throw new FaultException("Unrecognized request name: " + request.RequestName);
            return response;
        }
        private static EntityMetadata Filter(EntityMetadata entity, EntityFilters filters)
        {
            bool relationships = (filters & EntityFilters.Relationships) != 0;
            // Only these few metadata properties are copied, so display names and everything else
            // come back unset, unlike in CRM.
            return new EntityMetadata
            {
                LogicalName = entity.LogicalName,
                SchemaName = entity.SchemaName,
                PrimaryIdAttribute = entity.PrimaryIdAttribute,
                IsValidForAdvancedFind = entity.IsValidForAdvancedFind,
                Attributes = (filters & EntityFilters.Attributes) != 0 ? entity.Attributes : null,
                OneToManyRelationships = relationships ? entity.OneToManyRelationships : null,
                ManyToManyRelationships = relationships ? entity.ManyToManyRelationships : null
            };
        }
        private EntityMetadata Metadata(string logicalName)
        {
            EntityMetadata entity = this.metadata.FirstOrDefault(item => item.LogicalName == logicalName);
            if (entity == null)
                throw new FaultException("The entity with a name = '" + logicalName + "' was not found in the MetadataCache.");
            return entity;
        }
        private EntityMetadata Validate(Entity entity)
        {
            EntityMetadata metadata = this.Metadata(entity.LogicalName);
            foreach (KeyValuePair<string, object> attribute in entity.Attributes)
            {
                if (!metadata.Attributes.Any(item => item.LogicalName == attribute.Key))
                    throw new FaultException("'" + entity.LogicalName + "' entity doesn't contain attribute with Name = '" + attribute.Key + "'.");
            }
            return metadata;
        }
        private Entity Record(string logicalName, Guid id)
        {
            Entity record;
            if (!this.Records.TryGetValue(id, out record) || record.LogicalName != logicalName)
                throw new FaultException(logicalName + " With Id = " + id + " Does Not Exist");
            return record;
        }
        private EntityCollection RetrieveMultiple(QueryExpression query)
        {
            this.Metadata(query.EntityName);
            // Unlike CRM, which applies the query's criteria, column set and paging, this stub
            // uses only EntityName and returns every stored record of that entity with all of its
            // attributes.
            return new EntityCollection { Entities = new ObservableCollection<Entity>(this.Records.Values.Where(record => record.LogicalName == query.EntityName)) };
        }
        private Guid Create(Entity entity)
        {
            EntityMetadata metadata = this.Validate(entity);
            // The stub always assigns a new id and replaces any id the caller set, whereas CRM
            // keeps an id supplied on the entity.
            entity.Id = Guid.NewGuid();
            entity[metadata.PrimaryIdAttribute] = entity.Id;
            this.Records.Add(entity.Id, entity);
            return entity.Id;
        }
        private void Update(Entity entity)
        {
            this.Validate(entity);
            Entity record = this.Record(entity.LogicalName, entity.Id);
            foreach (KeyValuePair<string, object> attribute in entity.Attributes)
                record[attribute.Key] = attribute.Value;
        }
        private void Delete(string entityName, Guid id)
        {
            this.Records.Remove(this.Record(entityName, id).Id);
        }
    }
}
