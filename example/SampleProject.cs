/*
 * Builds an order-handling project in memory, with a plain bitmap of each diagram, of the non-main
 * "Sales" pool and of the embedded subprocess, ready for a documentation generator. Helpers place
 * each element by setting its box and appending it to a pool's or subprocess's element list, and
 * Flow adds connectors sized to the union of their two ends. Property registers a custom property
 * on the project and Value attaches a text to one element's list of values; two of those values
 * point at a text file and a GIF written under Project.TEMP_PATH. The order of steps matters:
 * Shipping exists before the reusable subprocess that refers to it, expanded sizes are set before
 * flows measure them, and images are drawn only once every element is placed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using PrireNor.PM.BPMN;
using PrireNor.PM.BusinessEntities;
using PrireNor.PM.CustomProperties;

namespace PrireNor.PM.Example
{
	/// <summary>
	/// A small project built in code, with a plain image of each diagram, pool and embedded
	/// subprocess, as the modeler hands them to the documentation generator.
	/// </summary>
	public class SampleProject
	{
		public Project Project = new Project();
		/// <summary>
		/// Keys are the Id text of a diagram, pool or embedded subprocess; values are the Bitmaps
		/// that Draw returns, which stay owned by this table.
		/// </summary>
		public Hashtable Images = new Hashtable();
		/// <summary>
		/// Orders and the fields below are kept so a caller can point selection settings at the
		/// diagram, the "Sales" pool and two of its elements.
		/// </summary>
		public BusinessProcessDiagram Orders;
		public BusinessProcessDiagram Shipping;
		public Pool OrderPool;
		public UserTask CheckOrder;
		public DataBasedGateway InStock;

		public SampleProject()
		{
			Project.Name = "Order Management";
			Project.CompanyName = "Northwind Traders";

			// Each Participant gets a new Guid text as Id when built; CheckOrder's performers
			// store those strings, not the objects.
			Participant sales = new Participant { ParticipantType = ParticipantType.Entity, EntityRef = new Entity { Name = "Sales Department" }, Documentation = "Takes the orders." };
			Participant clerk = new Participant { ParticipantType = ParticipantType.Role, RoleRef = new Role { Name = "Order Clerk" }, Documentation = "Checks each order.\nAnswers the customer." };
			Project.Participants.AddRange(new Participant[] { sales, clerk });

			// Shipping is built first because the reusable subprocess in Orders takes it as
			// DiagramRef.
			Shipping = new BusinessProcessDiagram { Name = "Shipping", Version = "1.0", Author = "J. Smith" };
			// The main pool's box covers the whole 600 by 200 area; DrawDiagram draws its elements
			// but not the pool itself.
			Pool shippingMain = NewPool(Shipping, null, true, 0, 0, 600, 200);
			StartEvent shipStart = Add(shippingMain, new StartEvent { Name = "Order packed" }, 40, 80, 30, 30);
			ServiceTask ship = Add(shippingMain, new ServiceTask { Name = "Ship Order" }, 150, 70, 100, 50);
			EndEvent shipped = Add(shippingMain, new EndEvent { Name = "Shipped" }, 320, 80, 30, 30);
			// A connector's box is the union of its ends: shipStart at (40,80) sized 30 by 30 and
			// ship at (150,70) sized 100 by 50 give a box at (40,70) of 210 by 50.
			Flow(shippingMain.ProcessRef.GraphicalElements, shipStart, ship, null);
			Flow(shippingMain.ProcessRef.GraphicalElements, ship, shipped, null);

			Orders = new BusinessProcessDiagram { Name = "Order Handling", Version = "2.1", Author = "A. Jones", Documentation = "How an order is taken and answered." };
			Pool ordersMain = NewPool(Orders, null, true, 0, 0, 1200, 600);
			// Unlike the main pool, this pool is drawn as a rectangle, with its lanes and
			// milestones, in the diagram image.
			OrderPool = NewPool(Orders, "Sales", false, 20, 20, 1100, 400);
			OrderPool.BoundaryVisible = true;
			OrderPool.ParticipantRef = sales;
			OrderPool.Documentation = "The sales team's part.";
			// Lane boxes are relative to the pool: Front Office at (30,0) in a pool at (20,20)
			// sits at (50,20) on the diagram.
			OrderPool.Lanes.Add(new Lane { Name = "Front Office", ParentPool = OrderPool, GraphicalProperties = Box(30, 0, 1070, 200) });
			OrderPool.Lanes.Add(new Lane { Name = "Back Office", ParentPool = OrderPool, GraphicalProperties = Box(30, 200, 1070, 200) });
			// Draw ignores this milestone's Height of 400 and gives it a strip 30 high at the
			// pool's top.
			OrderPool.Milestones.Add(new Milestone { Name = "Accepted", ParentPool = OrderPool, GraphicalProperties = Box(600, 0, 500, 400) });

			List<GraphicalElement> flow = OrderPool.ProcessRef.GraphicalElements;
			StartEvent received = Add(OrderPool, new StartEvent { Name = "Order received" }, 80, 90, 30, 30);
			// Flow objects, unlike lanes, take coordinates on the diagram itself; Draw moves them
			// only by the bounds.
			CheckOrder = Add(OrderPool, new UserTask { Name = "Check Order", Documentation = "The clerk checks the order." }, 150, 80, 100, 50);
			CheckOrder.Performers.Add(sales.Id);
			CheckOrder.Performers.Add(clerk.Id);
			// TimeCycle follows the count-and-unit form described on TimerEventDetail.
			IntermediateEvent wait = Add(OrderPool, new IntermediateEvent { Name = "Wait for payment", Trigger = new TimerEventDetail { TimeCycle = "5 Days" } }, 300, 90, 30, 30);
			InStock = Add(OrderPool, new DataBasedGateway { Name = "In stock?" }, 380, 80, 50, 50);
			EmbeddedSubProcess pick = Add(OrderPool, new EmbeddedSubProcess { Name = "Pick Items" }, 480, 40, 100, 50);
			// Expanded must be set after Add, since AddTo replaces GraphicalProperties, and before
			// any Flow touching pick, since GetRectangle then uses 300 by 140: the "yes" flow from
			// InStock at (380,80) spans (380,40) to (780,180), 400 by 140, instead of 200 by 90.
			pick.GraphicalProperties.Expanded = true;
			pick.GraphicalProperties.ExpandedWidth = 300;
			pick.GraphicalProperties.ExpandedHeight = 140;
			// The subprocess's elements live in its own list, not the pool's, so the diagram image
			// leaves them out and they get an image of their own at the end.
			StartEvent pickStart = AddTo(pick.GraphicalElements, new StartEvent { Name = "Start picking" }, 500, 90, 30, 30);
			ManualTask collect = AddTo(pick.GraphicalElements, new ManualTask { Name = "Collect Items" }, 570, 80, 100, 50);
			EndEvent picked = AddTo(pick.GraphicalElements, new EndEvent { Name = "Items picked" }, 710, 90, 30, 30);
			Flow(pick.GraphicalElements, pickStart, collect, null);
			Flow(pick.GraphicalElements, collect, picked, null);
			ReusableSubProcess shipOrder = Add(OrderPool, new ReusableSubProcess { Name = "Ship", DiagramRef = Shipping }, 850, 80, 100, 50);
			ServiceTask reject = Add(OrderPool, new ServiceTask { Name = "Send Rejection" }, 380, 250, 100, 50);
			EndEvent done = Add(OrderPool, new EndEvent { Name = "Order closed" }, 1000, 290, 30, 30);
			// DataObject is not a FlowObject, so Draw outlines it without its name.
			DataObject invoice = Add(OrderPool, new DataObject { Name = "Invoice" }, 180, 250, 40, 50);

			Flow(flow, received, CheckOrder, null);
			SequenceFlow toWait = Flow(flow, CheckOrder, wait, null);
			Flow(flow, wait, InStock, null);
			// The gateway's two outgoing flows differ by ConditionType: "yes" is a Condition with
			// an expression, "no" is the Default.
			SequenceFlow yes = Flow(flow, InStock, pick, "Items in stock");
			yes.ConditionType = ConditionType.Condition;
			yes.ConditionExpression = new Expression { ExpressionBody = "stock >= quantity" };
			SequenceFlow no = Flow(flow, InStock, reject, "Out of stock");
			no.ConditionType = ConditionType.Default;
			// Each Gate holds the same SequenceFlow object that sits in the process list, so a
			// change made through one shows in both.
			InStock.Gates.Add(new Gate { OutgoingSequenceFlow = yes });
			InStock.Gates.Add(new Gate { OutgoingSequenceFlow = no });
			Flow(flow, pick, shipOrder, null);
			Flow(flow, shipOrder, done, null);
			Flow(flow, reject, done, null);

			// Orders is added first, so it is the first diagram in Project.Diagrams.
			Project.Diagrams.Add(Orders);
			Project.Diagrams.Add(Shipping);

			// TEMP_PATH ends in a separator, so plain concatenation gives a subfolder path that
			// ends in one too; CreateDirectory makes missing parent folders and leaves an existing
			// folder alone.
			string files = PrireNor.PM.BusinessEntities.Project.TEMP_PATH + "Example" + Path.DirectorySeparatorChar;
			Directory.CreateDirectory(files);
			string terms = files + "Terms.txt";
			// The file is overwritten on each run; its path becomes CheckOrder's Hyperlink value.
			File.WriteAllText(terms, "Orders are shipped within five days.");
			string photo = files + "Invoice.gif";
			// The 80 by 60 bitmap is disposed once saved as GIF; only the file's path is kept, as
			// the invoice's Image value.
			using (Bitmap bitmap = new Bitmap(80, 60))
			{
				bitmap.SetResolution(96, 96);
				using (Graphics graphics = Graphics.FromImage(bitmap))
				{
					graphics.Clear(Color.LightYellow);
					graphics.DrawString("INVOICE", SystemFonts.DefaultFont, Brushes.Black, 5, 20);
				}
				bitmap.Save(photo, ImageFormat.Gif);
			}

			// Every Property call appends a new CustomProperty to the project, even for a repeated
			// name; CheckOrder gets two values in one list.
			Value(ordersMain, Property("Owner", CustomPropertyType.Text), "Sales management");
			Value(CheckOrder, Property("Checklist", CustomPropertyType.Text), "Customer known\r\nAddress complete");
			Value(CheckOrder, Property("Terms", CustomPropertyType.Hyperlink), terms);
			// Lookup and Template contents are bar-separated texts ending in a bar, stored
			// unchanged.
			Value(reject, Property("Channel", CustomPropertyType.Lookup), "E-mail|");
			Value(ship, Property("Carrier", CustomPropertyType.Template), "Truck|Overnight|");
			Value(invoice, Property("Scan", CustomPropertyType.Image), photo);
			// Connectors carry values too, since Value takes any GraphicalElement.
			Value(toWait, Property("Note", CustomPropertyType.Text), "Payment is due on receipt.");

			// Drawn last, after every element, flow and expanded size is in place.
			DrawDiagram(Orders);
			DrawDiagram(Shipping);
			// The pool image passes no pools to Draw, so its lanes and milestones are left out and
			// only the process's shapes show.
			Images[OrderPool.Id.ToString()] = Draw(OrderPool.ProcessRef.GraphicalElements, null, Bounds(OrderPool.ProcessRef.GraphicalElements, null));
			// The subprocess image measures its groups too, though none are added here.
			Images[pick.Id.ToString()] = Draw(pick.GraphicalElements, null, Bounds(pick.GraphicalElements, pick.Groups));
		}

		private static GraphicalProperties Box(float x, float y, float width, float height)
		{
			return new GraphicalProperties { X = x, Y = y, Width = width, Height = height };
		}

		/// <summary>
		/// Pools are appended to the diagram in call order, so each diagram's main pool comes first
		/// here.
		/// </summary>
		private static Pool NewPool(BusinessProcessDiagram diagram, string name, bool main, float x, float y, float width, float height)
		{
			Pool pool = new Pool { Name = name, MainPool = main, GraphicalProperties = Box(x, y, width, height) };
			diagram.Pools.Add(pool);
			return pool;
		}

		private static T Add<T>(Pool pool, T element, float x, float y, float width, float height) where T : GraphicalElement
		{
			return AddTo(pool.ProcessRef.GraphicalElements, element, x, y, width, height);
		}

		/// <summary>
		/// The element gets a new box, dropping anything set on its old GraphicalProperties, and
		/// comes back typed as given so callers keep its subclass.
		/// </summary>
		private static T AddTo<T>(List<GraphicalElement> elements, T element, float x, float y, float width, float height) where T : GraphicalElement
		{
			element.GraphicalProperties = Box(x, y, width, height);
			elements.Add(element);
			return element;
		}

		/// <summary>
		/// The box is taken once, from the ends' current rectangles; moving or expanding an end
		/// later leaves the connector's box as it was.
		/// </summary>
		private static SequenceFlow Flow(List<GraphicalElement> elements, GraphicalElement source, GraphicalElement target, string name)
		{
			RectangleF line = RectangleF.Union(source.GetRectangle(), target.GetRectangle());
			SequenceFlow flow = new SequenceFlow { Name = name, Source = source, Target = target, GraphicalProperties = Box(line.X, line.Y, line.Width, line.Height) };
			elements.Add(flow);
			return flow;
		}

		private CustomProperty Property(string name, CustomPropertyType type)
		{
			CustomProperty property = new CustomProperty { Name = name, Description = name, CustomPropertyType = type };
			Project.CustomProperties.Properties.Add(property);
			return property;
		}

		/// <summary>
		/// The first value for an element creates its list; later ones are appended in call order.
		/// The cast expects that list type at the element's key.
		/// </summary>
		private void Value(GraphicalElement element, CustomProperty property, string content)
		{
			if (Project.CustomProperties.ElementCustomProperties[element.Id.Id] == null)
			{
				Project.CustomProperties.ElementCustomProperties[element.Id.Id] = new List<CustomPropertyValue>();
			}
			((List<CustomPropertyValue>)Project.CustomProperties.ElementCustomProperties[element.Id.Id]).Add(new CustomPropertyValue { CustomPropertyId = property.Id, Content = content });
		}

		/// <summary>
		/// The area the generator's image map is measured from: the elements, the pools other than
		/// the main one and the groups, with a margin of 20.
		/// </summary>
		private static RectangleF Bounds(IEnumerable<GraphicalElement> elements, IEnumerable<Group> groups)
		{
			// A copy, so adding the groups leaves the caller's list unchanged.
			List<GraphicalElement> all = new List<GraphicalElement>(elements);
			if (groups != null)
			{
				all.AddRange(groups);
			}
			// Taking the first rectangle as it is, rather than a union with Empty at (0,0), keeps
			// the bounds from stretching to the origin.
			RectangleF bounds = RectangleF.Empty;
			foreach (GraphicalElement element in all)
			{
				bounds = bounds.IsEmpty ? element.GetRectangle() : RectangleF.Union(bounds, element.GetRectangle());
			}
			// Inflate adds 20 on every side. Shipping's shapes span (40,70) to (350,120), so
			// bounds become (20,50) sized 350 by 90, and Draw makes a 500 by 200 image. With no
			// elements the result is (-20,-20) sized 40 by 40.
			bounds.Inflate(20, 20);
			return bounds;
		}

		private void DrawDiagram(BusinessProcessDiagram diagram)
		{
			// The main pool adds only its process's elements; other pools also add themselves,
			// drawn as a rectangle, and go to pools for their lanes and milestones. Embedded
			// subprocess contents are not included.
			List<GraphicalElement> elements = new List<GraphicalElement>();
			List<Pool> pools = new List<Pool>();
			foreach (Pool pool in diagram.Pools)
			{
				if (!pool.MainPool)
				{
					elements.Add(pool);
					pools.Add(pool);
				}
				elements.AddRange(pool.ProcessRef.GraphicalElements);
			}
			Images[diagram.Id.ToString()] = Draw(elements, pools, Bounds(elements, diagram.Groups));
		}

		/// <summary>
		/// Draws the elements' rectangles and names, offset by the bounds, on a white image of at
		/// least 500 by 200; the pools' lanes and milestones are drawn relative to their pool.
		/// </summary>
		private static Bitmap Draw(List<GraphicalElement> elements, List<Pool> pools, RectangleF bounds)
		{
			// Casting to int drops any fraction; the extra 50 in height leaves room below the
			// lowest shape, whose name is written under it. The caller owns the returned bitmap.
			Bitmap bitmap = new Bitmap((int)Math.Max(bounds.Width, 500), (int)Math.Max(bounds.Height + 50, 200));
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				graphics.Clear(Color.White);
				foreach (GraphicalElement element in elements)
				{
					// Sequence flows and other connectors are skipped, so images show only shapes
					// and names.
					if (element is ConnectingObject)
					{
						continue;
					}
					RectangleF rect = element.GetRectangle();
					// Moving by the bounds' corner puts the leftmost and topmost shape 20 pixels
					// in from the edge, the margin Bounds added.
					rect.Offset(-bounds.X, -bounds.Y);
					// Events are ellipses inside their box; everything else, pools included, is a
					// rectangle.
					if (element is Event)
					{
						graphics.DrawEllipse(Pens.Black, rect);
					}
					else
					{
						graphics.DrawRectangle(Pens.Black, rect.X, rect.Y, rect.Width, rect.Height);
					}
					// Only flow objects get a label, 2 pixels under the box; pools and data
					// objects get none.
					FlowObject flowObject = element as FlowObject;
					if (flowObject != null)
					{
						graphics.DrawString(flowObject.Name, SystemFonts.DefaultFont, Brushes.Black, rect.X + 2, rect.Bottom + 2);
					}
				}
				if (pools != null)
				{
					foreach (Pool pool in pools)
					{
						foreach (Lane lane in pool.Lanes)
						{
							// Lane boxes are pool-relative, so the pool's X and Y are added before
							// the bounds' corner is taken off.
							graphics.DrawRectangle(Pens.Gray, pool.GraphicalProperties.X + lane.GraphicalProperties.X - bounds.X, pool.GraphicalProperties.Y + lane.GraphicalProperties.Y - bounds.Y, lane.GraphicalProperties.Width, lane.GraphicalProperties.Height);
						}
						foreach (Milestone milestone in pool.Milestones)
						{
							// Each milestone is a strip 30 high at the pool's top, whatever its
							// own Y and Height.
							graphics.DrawRectangle(Pens.Gray, pool.GraphicalProperties.X + milestone.GraphicalProperties.X - bounds.X, pool.GraphicalProperties.Y - bounds.Y, milestone.GraphicalProperties.Width, 30);
						}
					}
				}
			}
			return bitmap;
		}
	}
}
