/*
 * Converts manager containers of game data records to and from the protobuf binary format, with
 * Read and Write overloads for each element type on one shared wire layout. The container's m_data
 * list travels as repeated field 1, and each element is a length-delimited sub-message. Writers
 * walk m_data and hand each element's body to the Write overload that takes
 * DalviVan.ObjectDataBase. Readers loop over field headers, gather consecutive field-1
 * sub-messages through the matching ObjectDataBase Read overload, and cast each result to the
 * element type. Readers create the container when first needed and record it through NoteObject,
 * so even an empty message yields a non-null instance.
 */
using ProtoBuf.Meta;
public sealed partial class PhoenixLibSerializer : TypeModel {
/// <summary>
/// Decodes a RuneData container by reading field headers until ReadFieldHeader returns 0, which
/// marks the end of the current message or sub-item. If a is passed in, it is filled in place. If a
/// is null, a new container is built, so the result is never null.
/// </summary>
static DalviVan.ObjectDataManagerData<Phoenix.RuneData> Read(DalviVan.ObjectDataManagerData<Phoenix.RuneData> a, ProtoBuf.ProtoReader b) {
int c;
// The loop reads each header in turn. Field 1 goes to the list logic below, and any other field
// number goes to the fall-through code after the switch.
while ((c=b.ReadFieldHeader())>0) {
switch(c) {
case 1 : {
// Creates the container lazily so that a caller-supplied instance is reused. NoteObject records
// the new instance with the reader straight after construction, before any of its contents are
// read, so reference tracking sees it at that point.
if((object)a==null) {
DalviVan.ObjectDataManagerData<Phoenix.RuneData> g;
a=g=new DalviVan.ObjectDataManagerData<Phoenix.RuneData>(); ProtoBuf.ProtoReader.NoteObject(g, b);
}
// d is set to default and so is always null here, which means every run of field 1 starts a fresh
// list rather than appending to the m_data already on the container.
System.Collections.Generic.List<Phoenix.RuneData> d=default(System.Collections.Generic.List<Phoenix.RuneData>);
if((object)d==null) {
d=new System.Collections.Generic.List<Phoenix.RuneData>();
}
// The reader's current field number is saved so the do-while below can keep consuming headers that
// repeat this same number.
int e=b.FieldNumber;
do {
System.Collections.Generic.List<Phoenix.RuneData> h=d;
// StartSubItem reads the element's length prefix and limits the reader to that many bytes. It must
// be paired with EndSubItem using the returned token, or the outer message will be read from the
// wrong position.
ProtoBuf.SubItemToken f=ProtoBuf.ProtoReader.StartSubItem(b);
// The element body is decoded by the overload keyed on DalviVan.ObjectDataBase, passing null so
// that overload supplies the instance. The cast fails with an InvalidCastException if that
// overload returns an object that is not a RuneData.
Phoenix.RuneData i=(Phoenix.RuneData)Read((DalviVan.ObjectDataBase)(null), b);
ProtoBuf.ProtoReader.EndSubItem(f, b);
h.Add(i);
}while(b.TryReadFieldHeader(e));
if((object)d!=null) {
// m_data is overwritten, not merged. For example, a message with field 1, field 1, field 3, field
// 1 first sets a two-element list, skips field 3, and then sets a new one-element list. The result
// holds one element.
a.m_data=d;
}
}continue;
}
// Unknown fields still force the container to exist, so a message made only of unrecognised fields
// gives back an instance with m_data left as the constructor set it.
if((object)a==null) {
DalviVan.ObjectDataManagerData<Phoenix.RuneData> j; a=j=new DalviVan.ObjectDataManagerData<Phoenix.RuneData>(); ProtoBuf.ProtoReader.NoteObject(j, b);
}
// SkipField consumes the unrecognised field according to its wire type, so fields from a newer
// layout do not break decoding.
b.SkipField();
}
// This covers a message with no fields at all, the empty case. It guarantees a non-null return and
// records the instance the same way as the other two creation points.
if((object)a==null) {
DalviVan.ObjectDataManagerData<Phoenix.RuneData> l; a=l=new DalviVan.ObjectDataManagerData<Phoenix.RuneData>(); ProtoBuf.ProtoReader.NoteObject(l, b);
}
return a;
}
/// <summary>
/// Encodes a SpellEntityData container. The argument a must be non-null, because GetType on a null
/// reference throws a NullReferenceException before any bytes are written.
/// </summary>
static void Write(DalviVan.ObjectDataManagerData<Phoenix.SpellEntityData> a, ProtoBuf.ProtoWriter b) {
// Only the exact closed generic type is accepted. A subclass would carry members this layout does
// not know about, so ThrowUnexpectedSubtype rejects it rather than silently dropping data.
if((object)((object)(a)).GetType()!=(object)(typeof(DalviVan.ObjectDataManagerData<Phoenix.SpellEntityData>))) {
ThrowUnexpectedSubtype(typeof(DalviVan.ObjectDataManagerData<Phoenix.SpellEntityData>), ((object)(a)).GetType());
}
// A null m_data writes nothing at all, and so does an empty list. Either way the reader returns a
// container whose m_data keeps its constructor value, so null and empty cannot be told apart after
// a round trip.
System.Collections.Generic.List<Phoenix.SpellEntityData> f=a.m_data;
if((object)f==null) {
} else {
System.Collections.Generic.List<Phoenix.SpellEntityData> c = f; foreach(Phoenix.SpellEntityData g in c) {
// Each element gets its own field-1 header with the length-delimited wire type. This is the layout
// the readers' TryReadFieldHeader loop expects to see.
ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
// StartSubItem opens a length-prefixed block for g, and EndSubItem with the same token closes it.
// Without the pair, the reader could not tell where one element ends and the next begins.
ProtoBuf.SubItemToken e=ProtoBuf.ProtoWriter.StartSubItem(g, b);
// The upcast sends the element through the ObjectDataBase overload, the counterpart of the Read
// call the readers make for each element.
Write((DalviVan.ObjectDataBase)g, b);
ProtoBuf.ProtoWriter.EndSubItem(e, b);
}}
}
/// <summary>
/// Same decoding scheme as the RuneData reader, applied to SpellEntityData elements. Each element
/// sub-message is decoded through the ObjectDataBase overload and cast back to SpellEntityData.
/// </summary>
static DalviVan.ObjectDataManagerData<Phoenix.SpellEntityData> Read(DalviVan.ObjectDataManagerData<Phoenix.SpellEntityData> a, ProtoBuf.ProtoReader b) {
int c;
while ((c=b.ReadFieldHeader())>0) {
switch(c) {
case 1 : {
if((object)a==null) {
DalviVan.ObjectDataManagerData<Phoenix.SpellEntityData> g;
a=g=new DalviVan.ObjectDataManagerData<Phoenix.SpellEntityData>(); ProtoBuf.ProtoReader.NoteObject(g, b);
}
// A new list is built for this run of field 1, so any list that m_data already held on a passed-in
// container is replaced, not extended.
System.Collections.Generic.List<Phoenix.SpellEntityData> d=default(System.Collections.Generic.List<Phoenix.SpellEntityData>);
if((object)d==null) {
d=new System.Collections.Generic.List<Phoenix.SpellEntityData>();
}
int e=b.FieldNumber;
do {
System.Collections.Generic.List<Phoenix.SpellEntityData> h=d;
ProtoBuf.SubItemToken f=ProtoBuf.ProtoReader.StartSubItem(b);
Phoenix.SpellEntityData i=(Phoenix.SpellEntityData)Read((DalviVan.ObjectDataBase)(null), b);
ProtoBuf.ProtoReader.EndSubItem(f, b);
h.Add(i);
}while(b.TryReadFieldHeader(e));
// d was assigned just above, so this check always passes and m_data always receives the newly read
// list.
if((object)d!=null) {
a.m_data=d;
}
}continue;
}
if((object)a==null) {
DalviVan.ObjectDataManagerData<Phoenix.SpellEntityData> j; a=j=new DalviVan.ObjectDataManagerData<Phoenix.SpellEntityData>(); ProtoBuf.ProtoReader.NoteObject(j, b);
}
b.SkipField();
}
if((object)a==null) {
DalviVan.ObjectDataManagerData<Phoenix.SpellEntityData> l; a=l=new DalviVan.ObjectDataManagerData<Phoenix.SpellEntityData>(); ProtoBuf.ProtoReader.NoteObject(l, b);
}
return a;
}
/// <summary>
/// Encodes a BuildingEntityData container in the same layout as the other writers: an exact-type
/// check first, then one field-1 sub-message per list element, in list order.
/// </summary>
static void Write(DalviVan.ObjectDataManagerData<Phoenix.BuildingEntityData> a, ProtoBuf.ProtoWriter b) {
if((object)((object)(a)).GetType()!=(object)(typeof(DalviVan.ObjectDataManagerData<Phoenix.BuildingEntityData>))) {
ThrowUnexpectedSubtype(typeof(DalviVan.ObjectDataManagerData<Phoenix.BuildingEntityData>), ((object)(a)).GetType());
}
// Elements are written in the order the list enumerates them, and the reader appends them in the
// order they arrive, so list order survives a round trip.
System.Collections.Generic.List<Phoenix.BuildingEntityData> f=a.m_data;
if((object)f==null) {
} else {
System.Collections.Generic.List<Phoenix.BuildingEntityData> c = f; foreach(Phoenix.BuildingEntityData g in c) {
ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
ProtoBuf.SubItemToken e=ProtoBuf.ProtoWriter.StartSubItem(g, b);
Write((DalviVan.ObjectDataBase)g, b);
ProtoBuf.ProtoWriter.EndSubItem(e, b);
}}
}
/// <summary>
/// Decodes a BuildingEntityData container using the same loop as the other readers. Calls can be
/// nested, because each element's sub-item bounds the inner Read.
/// </summary>
static DalviVan.ObjectDataManagerData<Phoenix.BuildingEntityData> Read(DalviVan.ObjectDataManagerData<Phoenix.BuildingEntityData> a, ProtoBuf.ProtoReader b) {
int c;
while ((c=b.ReadFieldHeader())>0) {
switch(c) {
case 1 : {
if((object)a==null) {
DalviVan.ObjectDataManagerData<Phoenix.BuildingEntityData> g;
a=g=new DalviVan.ObjectDataManagerData<Phoenix.BuildingEntityData>(); ProtoBuf.ProtoReader.NoteObject(g, b);
}
System.Collections.Generic.List<Phoenix.BuildingEntityData> d=default(System.Collections.Generic.List<Phoenix.BuildingEntityData>);
if((object)d==null) {
d=new System.Collections.Generic.List<Phoenix.BuildingEntityData>();
}
// The number is saved before the loop because TryReadFieldHeader changes the reader's state once
// it succeeds.
int e=b.FieldNumber;
do {
System.Collections.Generic.List<Phoenix.BuildingEntityData> h=d;
ProtoBuf.SubItemToken f=ProtoBuf.ProtoReader.StartSubItem(b);
Phoenix.BuildingEntityData i=(Phoenix.BuildingEntityData)Read((DalviVan.ObjectDataBase)(null), b);
ProtoBuf.ProtoReader.EndSubItem(f, b);
h.Add(i);
}while(b.TryReadFieldHeader(e));
if((object)d!=null) {
a.m_data=d;
}
}continue;
}
if((object)a==null) {
DalviVan.ObjectDataManagerData<Phoenix.BuildingEntityData> j; a=j=new DalviVan.ObjectDataManagerData<Phoenix.BuildingEntityData>(); ProtoBuf.ProtoReader.NoteObject(j, b);
}
b.SkipField();
}
// Covers the empty-message case, so callers never need to check the result for null.
if((object)a==null) {
DalviVan.ObjectDataManagerData<Phoenix.BuildingEntityData> l; a=l=new DalviVan.ObjectDataManagerData<Phoenix.BuildingEntityData>(); ProtoBuf.ProtoReader.NoteObject(l, b);
}
return a;
}
/// <summary>
/// Encodes a SoloMapData container. Changing the field number or wire type here also requires the
/// same change in the matching reader, or the reader will skip these elements as unknown fields.
/// </summary>
static void Write(DalviVan.ObjectDataManagerData<Phoenix.SoloMapData> a, ProtoBuf.ProtoWriter b) {
if((object)((object)(a)).GetType()!=(object)(typeof(DalviVan.ObjectDataManagerData<Phoenix.SoloMapData>))) {
ThrowUnexpectedSubtype(typeof(DalviVan.ObjectDataManagerData<Phoenix.SoloMapData>), ((object)(a)).GetType());
}
System.Collections.Generic.List<Phoenix.SoloMapData> f=a.m_data;
if((object)f==null) {
} else {
System.Collections.Generic.List<Phoenix.SoloMapData> c = f; foreach(Phoenix.SoloMapData g in c) {
// The field number 1 written here must match the case 1 label in the SoloMapData reader.
ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
ProtoBuf.SubItemToken e=ProtoBuf.ProtoWriter.StartSubItem(g, b);
Write((DalviVan.ObjectDataBase)g, b);
ProtoBuf.ProtoWriter.EndSubItem(e, b);
}}
}
/// <summary>
/// Decodes a SoloMapData container. Consecutive field-1 headers are gathered into one list, and
/// anything else is skipped after the container is ensured.
/// </summary>
static DalviVan.ObjectDataManagerData<Phoenix.SoloMapData> Read(DalviVan.ObjectDataManagerData<Phoenix.SoloMapData> a, ProtoBuf.ProtoReader b) {
int c;
while ((c=b.ReadFieldHeader())>0) {
switch(c) {
case 1 : {
if((object)a==null) {
DalviVan.ObjectDataManagerData<Phoenix.SoloMapData> g;
a=g=new DalviVan.ObjectDataManagerData<Phoenix.SoloMapData>(); ProtoBuf.ProtoReader.NoteObject(g, b);
}
System.Collections.Generic.List<Phoenix.SoloMapData> d=default(System.Collections.Generic.List<Phoenix.SoloMapData>);
if((object)d==null) {
d=new System.Collections.Generic.List<Phoenix.SoloMapData>();
}
int e=b.FieldNumber;
do {
System.Collections.Generic.List<Phoenix.SoloMapData> h=d;
ProtoBuf.SubItemToken f=ProtoBuf.ProtoReader.StartSubItem(b);
// The cast assumes the ObjectDataBase overload builds a SoloMapData for this sub-message. The type
// of the result decides whether the cast succeeds.
Phoenix.SoloMapData i=(Phoenix.SoloMapData)Read((DalviVan.ObjectDataBase)(null), b);
ProtoBuf.ProtoReader.EndSubItem(f, b);
h.Add(i);
}while(b.TryReadFieldHeader(e));
if((object)d!=null) {
a.m_data=d;
}
}continue;
}
if((object)a==null) {
DalviVan.ObjectDataManagerData<Phoenix.SoloMapData> j; a=j=new DalviVan.ObjectDataManagerData<Phoenix.SoloMapData>(); ProtoBuf.ProtoReader.NoteObject(j, b);
}
b.SkipField();
}
if((object)a==null) {
DalviVan.ObjectDataManagerData<Phoenix.SoloMapData> l; a=l=new DalviVan.ObjectDataManagerData<Phoenix.SoloMapData>(); ProtoBuf.ProtoReader.NoteObject(l, b);
}
return a;
}
/// <summary>
/// Encodes a SoloChapterData container. Because of the GetType comparison, only an instance of
/// exactly this container type passes.
/// </summary>
static void Write(DalviVan.ObjectDataManagerData<Phoenix.SoloChapterData> a, ProtoBuf.ProtoWriter b) {
if((object)((object)(a)).GetType()!=(object)(typeof(DalviVan.ObjectDataManagerData<Phoenix.SoloChapterData>))) {
ThrowUnexpectedSubtype(typeof(DalviVan.ObjectDataManagerData<Phoenix.SoloChapterData>), ((object)(a)).GetType());
}
System.Collections.Generic.List<Phoenix.SoloChapterData> f=a.m_data;
if((object)f==null) {
} else {
System.Collections.Generic.List<Phoenix.SoloChapterData> c = f; foreach(Phoenix.SoloChapterData g in c) {
ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
ProtoBuf.SubItemToken e=ProtoBuf.ProtoWriter.StartSubItem(g, b);
Write((DalviVan.ObjectDataBase)g, b);
ProtoBuf.ProtoWriter.EndSubItem(e, b);
}}
}
/// <summary>
/// Decodes a SoloChapterData container. It returns the passed-in instance when one is given, and
/// otherwise returns the one it creates.
/// </summary>
static DalviVan.ObjectDataManagerData<Phoenix.SoloChapterData> Read(DalviVan.ObjectDataManagerData<Phoenix.SoloChapterData> a, ProtoBuf.ProtoReader b) {
int c;
while ((c=b.ReadFieldHeader())>0) {
switch(c) {
case 1 : {
if((object)a==null) {
DalviVan.ObjectDataManagerData<Phoenix.SoloChapterData> g;
a=g=new DalviVan.ObjectDataManagerData<Phoenix.SoloChapterData>(); ProtoBuf.ProtoReader.NoteObject(g, b);
}
System.Collections.Generic.List<Phoenix.SoloChapterData> d=default(System.Collections.Generic.List<Phoenix.SoloChapterData>);
if((object)d==null) {
d=new System.Collections.Generic.List<Phoenix.SoloChapterData>();
}
int e=b.FieldNumber;
do {
System.Collections.Generic.List<Phoenix.SoloChapterData> h=d;
ProtoBuf.SubItemToken f=ProtoBuf.ProtoReader.StartSubItem(b);
Phoenix.SoloChapterData i=(Phoenix.SoloChapterData)Read((DalviVan.ObjectDataBase)(null), b);
ProtoBuf.ProtoReader.EndSubItem(f, b);
h.Add(i);
}while(b.TryReadFieldHeader(e));
// Assigning m_data here means the last run of field 1 in the message decides the final contents.
if((object)d!=null) {
a.m_data=d;
}
}continue;
}
if((object)a==null) {
DalviVan.ObjectDataManagerData<Phoenix.SoloChapterData> j; a=j=new DalviVan.ObjectDataManagerData<Phoenix.SoloChapterData>(); ProtoBuf.ProtoReader.NoteObject(j, b);
}
b.SkipField();
}
if((object)a==null) {
DalviVan.ObjectDataManagerData<Phoenix.SoloChapterData> l; a=l=new DalviVan.ObjectDataManagerData<Phoenix.SoloChapterData>(); ProtoBuf.ProtoReader.NoteObject(l, b);
}
return a;
}
/// <summary>
/// Encodes a SoloTaskData container as repeated length-delimited field 1, one entry per element.
/// </summary>
static void Write(DalviVan.ObjectDataManagerData<Phoenix.SoloTaskData> a, ProtoBuf.ProtoWriter b) {
if((object)((object)(a)).GetType()!=(object)(typeof(DalviVan.ObjectDataManagerData<Phoenix.SoloTaskData>))) {
ThrowUnexpectedSubtype(typeof(DalviVan.ObjectDataManagerData<Phoenix.SoloTaskData>), ((object)(a)).GetType());
}
System.Collections.Generic.List<Phoenix.SoloTaskData> f=a.m_data;
if((object)f==null) {
} else {
System.Collections.Generic.List<Phoenix.SoloTaskData> c = f; foreach(Phoenix.SoloTaskData g in c) {
ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
ProtoBuf.SubItemToken e=ProtoBuf.ProtoWriter.StartSubItem(g, b);
Write((DalviVan.ObjectDataBase)g, b);
ProtoBuf.ProtoWriter.EndSubItem(e, b);
}}
}
/// <summary>
/// Decodes a SoloTaskData container. An instance is created at most once per call, because each
/// creation point is guarded by the null check on a.
/// </summary>
static DalviVan.ObjectDataManagerData<Phoenix.SoloTaskData> Read(DalviVan.ObjectDataManagerData<Phoenix.SoloTaskData> a, ProtoBuf.ProtoReader b) {
int c;
while ((c=b.ReadFieldHeader())>0) {
switch(c) {
case 1 : {
if((object)a==null) {
DalviVan.ObjectDataManagerData<Phoenix.SoloTaskData> g;
a=g=new DalviVan.ObjectDataManagerData<Phoenix.SoloTaskData>(); ProtoBuf.ProtoReader.NoteObject(g, b);
}
System.Collections.Generic.List<Phoenix.SoloTaskData> d=default(System.Collections.Generic.List<Phoenix.SoloTaskData>);
if((object)d==null) {
d=new System.Collections.Generic.List<Phoenix.SoloTaskData>();
}
int e=b.FieldNumber;
do {
System.Collections.Generic.List<Phoenix.SoloTaskData> h=d;
ProtoBuf.SubItemToken f=ProtoBuf.ProtoReader.StartSubItem(b);
Phoenix.SoloTaskData i=(Phoenix.SoloTaskData)Read((DalviVan.ObjectDataBase)(null), b);
ProtoBuf.ProtoReader.EndSubItem(f, b);
h.Add(i);
}while(b.TryReadFieldHeader(e));
if((object)d!=null) {
a.m_data=d;
}
}continue;
}
if((object)a==null) {
DalviVan.ObjectDataManagerData<Phoenix.SoloTaskData> j; a=j=new DalviVan.ObjectDataManagerData<Phoenix.SoloTaskData>(); ProtoBuf.ProtoReader.NoteObject(j, b);
}
// Skipping keeps the reader positioned on the next header, so the outer loop can go on even after
// meeting fields it does not know.
b.SkipField();
}
if((object)a==null) {
DalviVan.ObjectDataManagerData<Phoenix.SoloTaskData> l; a=l=new DalviVan.ObjectDataManagerData<Phoenix.SoloTaskData>(); ProtoBuf.ProtoReader.NoteObject(l, b);
}
return a;
}
/// <summary>
/// Encodes a RunesGatchaMachineData container. Its elements are written by the ObjectDataBase
/// overload, not by a type-specific one.
/// </summary>
static void Write(DalviVan.ObjectDataManagerData<Phoenix.RunesGatchaMachineData> a, ProtoBuf.ProtoWriter b) {
if((object)((object)(a)).GetType()!=(object)(typeof(DalviVan.ObjectDataManagerData<Phoenix.RunesGatchaMachineData>))) {
ThrowUnexpectedSubtype(typeof(DalviVan.ObjectDataManagerData<Phoenix.RunesGatchaMachineData>), ((object)(a)).GetType());
}
System.Collections.Generic.List<Phoenix.RunesGatchaMachineData> f=a.m_data;
if((object)f==null) {
} else {
System.Collections.Generic.List<Phoenix.RunesGatchaMachineData> c = f; foreach(Phoenix.RunesGatchaMachineData g in c) {
ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
ProtoBuf.SubItemToken e=ProtoBuf.ProtoWriter.StartSubItem(g, b);
Write((DalviVan.ObjectDataBase)g, b);
ProtoBuf.ProtoWriter.EndSubItem(e, b);
}}
}
/// <summary>
/// Decodes a RunesGatchaMachineData container in the same way, ending when ReadFieldHeader reports
/// no more fields in the current scope.
/// </summary>
static DalviVan.ObjectDataManagerData<Phoenix.RunesGatchaMachineData> Read(DalviVan.ObjectDataManagerData<Phoenix.RunesGatchaMachineData> a, ProtoBuf.ProtoReader b) {
int c;
while ((c=b.ReadFieldHeader())>0) {
switch(c) {
case 1 : {
if((object)a==null) {
DalviVan.ObjectDataManagerData<Phoenix.RunesGatchaMachineData> g;
a=g=new DalviVan.ObjectDataManagerData<Phoenix.RunesGatchaMachineData>(); ProtoBuf.ProtoReader.NoteObject(g, b);
}
System.Collections.Generic.List<Phoenix.RunesGatchaMachineData> d=default(System.Collections.Generic.List<Phoenix.RunesGatchaMachineData>);
if((object)d==null) {
d=new System.Collections.Generic.List<Phoenix.RunesGatchaMachineData>();
}
int e=b.FieldNumber;
do {
System.Collections.Generic.List<Phoenix.RunesGatchaMachineData> h=d;
ProtoBuf.SubItemToken f=ProtoBuf.ProtoReader.StartSubItem(b);
Phoenix.RunesGatchaMachineData i=(Phoenix.RunesGatchaMachineData)Read((DalviVan.ObjectDataBase)(null), b);
ProtoBuf.ProtoReader.EndSubItem(f, b);
h.Add(i);
}while(b.TryReadFieldHeader(e));
if((object)d!=null) {
a.m_data=d;
}
}continue;
}
if((object)a==null) {
DalviVan.ObjectDataManagerData<Phoenix.RunesGatchaMachineData> j; a=j=new DalviVan.ObjectDataManagerData<Phoenix.RunesGatchaMachineData>(); ProtoBuf.ProtoReader.NoteObject(j, b);
}
b.SkipField();
}
if((object)a==null) {
DalviVan.ObjectDataManagerData<Phoenix.RunesGatchaMachineData> l; a=l=new DalviVan.ObjectDataManagerData<Phoenix.RunesGatchaMachineData>(); ProtoBuf.ProtoReader.NoteObject(l, b);
}
return a;
}
/// <summary>
/// Encodes a RunesGatchaMachineLootTableData container. A list with three elements produces three
/// field-1 headers, each followed by its own length-prefixed body.
/// </summary>
static void Write(DalviVan.ObjectDataManagerData<Phoenix.RunesGatchaMachineLootTableData> a, ProtoBuf.ProtoWriter b) {
if((object)((object)(a)).GetType()!=(object)(typeof(DalviVan.ObjectDataManagerData<Phoenix.RunesGatchaMachineLootTableData>))) {
ThrowUnexpectedSubtype(typeof(DalviVan.ObjectDataManagerData<Phoenix.RunesGatchaMachineLootTableData>), ((object)(a)).GetType());
}
System.Collections.Generic.List<Phoenix.RunesGatchaMachineLootTableData> f=a.m_data;
if((object)f==null) {
} else {
System.Collections.Generic.List<Phoenix.RunesGatchaMachineLootTableData> c = f; foreach(Phoenix.RunesGatchaMachineLootTableData g in c) {
ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
ProtoBuf.SubItemToken e=ProtoBuf.ProtoWriter.StartSubItem(g, b);
Write((DalviVan.ObjectDataBase)g, b);
ProtoBuf.ProtoWriter.EndSubItem(e, b);
}}
}
/// <summary>
/// Decodes a RunesGatchaMachineLootTableData container. Three back-to-back field-1 entries become a
/// three-element list in m_data.
/// </summary>
static DalviVan.ObjectDataManagerData<Phoenix.RunesGatchaMachineLootTableData> Read(DalviVan.ObjectDataManagerData<Phoenix.RunesGatchaMachineLootTableData> a, ProtoBuf.ProtoReader b) {
int c;
while ((c=b.ReadFieldHeader())>0) {
switch(c) {
case 1 : {
if((object)a==null) {
DalviVan.ObjectDataManagerData<Phoenix.RunesGatchaMachineLootTableData> g;
a=g=new DalviVan.ObjectDataManagerData<Phoenix.RunesGatchaMachineLootTableData>(); ProtoBuf.ProtoReader.NoteObject(g, b);
}
System.Collections.Generic.List<Phoenix.RunesGatchaMachineLootTableData> d=default(System.Collections.Generic.List<Phoenix.RunesGatchaMachineLootTableData>);
if((object)d==null) {
d=new System.Collections.Generic.List<Phoenix.RunesGatchaMachineLootTableData>();
}
int e=b.FieldNumber;
do {
System.Collections.Generic.List<Phoenix.RunesGatchaMachineLootTableData> h=d;
ProtoBuf.SubItemToken f=ProtoBuf.ProtoReader.StartSubItem(b);
Phoenix.RunesGatchaMachineLootTableData i=(Phoenix.RunesGatchaMachineLootTableData)Read((DalviVan.ObjectDataBase)(null), b);
ProtoBuf.ProtoReader.EndSubItem(f, b);
h.Add(i);
}while(b.TryReadFieldHeader(e));
if((object)d!=null) {
a.m_data=d;
}
}continue;
}
if((object)a==null) {
DalviVan.ObjectDataManagerData<Phoenix.RunesGatchaMachineLootTableData> j; a=j=new DalviVan.ObjectDataManagerData<Phoenix.RunesGatchaMachineLootTableData>(); ProtoBuf.ProtoReader.NoteObject(j, b);
}
b.SkipField();
}
if((object)a==null) {
DalviVan.ObjectDataManagerData<Phoenix.RunesGatchaMachineLootTableData> l; a=l=new DalviVan.ObjectDataManagerData<Phoenix.RunesGatchaMachineLootTableData>(); ProtoBuf.ProtoReader.NoteObject(l, b);
}
return a;
}
/// <summary>
/// Encodes a RuneIconData container. Nothing is written for the container itself apart from its
/// list elements.
/// </summary>
static void Write(DalviVan.ObjectDataManagerData<Phoenix.RuneIconData> a, ProtoBuf.ProtoWriter b) {
if((object)((object)(a)).GetType()!=(object)(typeof(DalviVan.ObjectDataManagerData<Phoenix.RuneIconData>))) {
ThrowUnexpectedSubtype(typeof(DalviVan.ObjectDataManagerData<Phoenix.RuneIconData>), ((object)(a)).GetType());
}
System.Collections.Generic.List<Phoenix.RuneIconData> f=a.m_data;
if((object)f==null) {
} else {
System.Collections.Generic.List<Phoenix.RuneIconData> c = f; foreach(Phoenix.RuneIconData g in c) {
ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
ProtoBuf.SubItemToken e=ProtoBuf.ProtoWriter.StartSubItem(g, b);
Write((DalviVan.ObjectDataBase)g, b);
ProtoBuf.ProtoWriter.EndSubItem(e, b);
}}
}
/// <summary>
/// Decodes a RuneIconData container. Its output is the mirror image of the matching writer's
/// layout.
/// </summary>
static DalviVan.ObjectDataManagerData<Phoenix.RuneIconData> Read(DalviVan.ObjectDataManagerData<Phoenix.RuneIconData> a, ProtoBuf.ProtoReader b) {
int c;
while ((c=b.ReadFieldHeader())>0) {
switch(c) {
case 1 : {
if((object)a==null) {
DalviVan.ObjectDataManagerData<Phoenix.RuneIconData> g;
a=g=new DalviVan.ObjectDataManagerData<Phoenix.RuneIconData>(); ProtoBuf.ProtoReader.NoteObject(g, b);
}
System.Collections.Generic.List<Phoenix.RuneIconData> d=default(System.Collections.Generic.List<Phoenix.RuneIconData>);
if((object)d==null) {
d=new System.Collections.Generic.List<Phoenix.RuneIconData>();
}
int e=b.FieldNumber;
do {
System.Collections.Generic.List<Phoenix.RuneIconData> h=d;
ProtoBuf.SubItemToken f=ProtoBuf.ProtoReader.StartSubItem(b);
Phoenix.RuneIconData i=(Phoenix.RuneIconData)Read((DalviVan.ObjectDataBase)(null), b);
ProtoBuf.ProtoReader.EndSubItem(f, b);
h.Add(i);
}while(b.TryReadFieldHeader(e));
if((object)d!=null) {
a.m_data=d;
}
}continue;
}
if((object)a==null) {
DalviVan.ObjectDataManagerData<Phoenix.RuneIconData> j; a=j=new DalviVan.ObjectDataManagerData<Phoenix.RuneIconData>(); ProtoBuf.ProtoReader.NoteObject(j, b);
}
b.SkipField();
}
if((object)a==null) {
DalviVan.ObjectDataManagerData<Phoenix.RuneIconData> l; a=l=new DalviVan.ObjectDataManagerData<Phoenix.RuneIconData>(); ProtoBuf.ProtoReader.NoteObject(l, b);
}
return a;
}
/// <summary>
/// Encodes a RuneIconAtlasData container following the shared exact-type check and per-element
/// sub-item pattern.
/// </summary>
static void Write(DalviVan.ObjectDataManagerData<Phoenix.RuneIconAtlasData> a, ProtoBuf.ProtoWriter b) {
if((object)((object)(a)).GetType()!=(object)(typeof(DalviVan.ObjectDataManagerData<Phoenix.RuneIconAtlasData>))) {
ThrowUnexpectedSubtype(typeof(DalviVan.ObjectDataManagerData<Phoenix.RuneIconAtlasData>), ((object)(a)).GetType());
}
System.Collections.Generic.List<Phoenix.RuneIconAtlasData> f=a.m_data;
if((object)f==null) {
} else {
System.Collections.Generic.List<Phoenix.RuneIconAtlasData> c = f; foreach(Phoenix.RuneIconAtlasData g in c) {
ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
ProtoBuf.SubItemToken e=ProtoBuf.ProtoWriter.StartSubItem(g, b);
Write((DalviVan.ObjectDataBase)g, b);
ProtoBuf.ProtoWriter.EndSubItem(e, b);
}}
}
/// <summary>
/// Decodes a RuneIconAtlasData container. When no container is passed in, the one it creates is
/// recorded with the reader through NoteObject before its elements are read.
/// </summary>
static DalviVan.ObjectDataManagerData<Phoenix.RuneIconAtlasData> Read(DalviVan.ObjectDataManagerData<Phoenix.RuneIconAtlasData> a, ProtoBuf.ProtoReader b) {
int c;
while ((c=b.ReadFieldHeader())>0) {
switch(c) {
case 1 : {
if((object)a==null) {
DalviVan.ObjectDataManagerData<Phoenix.RuneIconAtlasData> g;
a=g=new DalviVan.ObjectDataManagerData<Phoenix.RuneIconAtlasData>(); ProtoBuf.ProtoReader.NoteObject(g, b);
}
System.Collections.Generic.List<Phoenix.RuneIconAtlasData> d=default(System.Collections.Generic.List<Phoenix.RuneIconAtlasData>);
if((object)d==null) {
d=new System.Collections.Generic.List<Phoenix.RuneIconAtlasData>();
}
int e=b.FieldNumber;
do {
System.Collections.Generic.List<Phoenix.RuneIconAtlasData> h=d;
ProtoBuf.SubItemToken f=ProtoBuf.ProtoReader.StartSubItem(b);
Phoenix.RuneIconAtlasData i=(Phoenix.RuneIconAtlasData)Read((DalviVan.ObjectDataBase)(null), b);
ProtoBuf.ProtoReader.EndSubItem(f, b);
h.Add(i);
}while(b.TryReadFieldHeader(e));
if((object)d!=null) {
a.m_data=d;
}
}continue;
}
if((object)a==null) {
DalviVan.ObjectDataManagerData<Phoenix.RuneIconAtlasData> j; a=j=new DalviVan.ObjectDataManagerData<Phoenix.RuneIconAtlasData>(); ProtoBuf.ProtoReader.NoteObject(j, b);
}
b.SkipField();
}
if((object)a==null) {
DalviVan.ObjectDataManagerData<Phoenix.RuneIconAtlasData> l; a=l=new DalviVan.ObjectDataManagerData<Phoenix.RuneIconAtlasData>(); ProtoBuf.ProtoReader.NoteObject(l, b);
}
return a;
}
/// <summary>
/// Encodes a ChestData container using the same exact-type check and the same repeated field-1
/// layout as the other writers.
/// </summary>
static void Write(DalviVan.ObjectDataManagerData<Phoenix.ChestData> a, ProtoBuf.ProtoWriter b) {
if((object)((object)(a)).GetType()!=(object)(typeof(DalviVan.ObjectDataManagerData<Phoenix.ChestData>))) {
ThrowUnexpectedSubtype(typeof(DalviVan.ObjectDataManagerData<Phoenix.ChestData>), ((object)(a)).GetType());
}
System.Collections.Generic.List<Phoenix.ChestData> f=a.m_data;
if((object)f==null) {
} else {
System.Collections.Generic.List<Phoenix.ChestData> c = f; foreach(Phoenix.ChestData g in c) {
ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
// The token from StartSubItem must reach EndSubItem in this same iteration, so that each chest's
// length prefix covers only that chest's bytes.
ProtoBuf.SubItemToken e=ProtoBuf.ProtoWriter.StartSubItem(g, b);
Write((DalviVan.ObjectDataBase)g, b);
ProtoBuf.ProtoWriter.EndSubItem(e, b);
}}
}
}
