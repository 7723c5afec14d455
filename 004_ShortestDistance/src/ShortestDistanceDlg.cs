using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Pellenix.XView3D;
using Pellenix.mg;
using Pellenix.SpinFirePro;
using Pellenix.SpinFire.BillOfMaterial;
using ExplodedAssembly;

namespace ShortestDistance
{
	public partial class ShortestDistanceDlg : Form
	{
		private System.Windows.Forms.Application m_spinfireApp;
		private int m_restoreViewID;
		private int fullXSize;
		private int normXSize;
		private int normYSize;
		private bool isSet1Modifyed;
		private bool isSet2Modifyed;

		public AnalyzeSettings analyzeSettings;

		private SelectSetType selectSet;
		private const int m_firstSetID = 1;
		private const int m_secondSetID = 2;
		private XView currentXView;
		private bool enableProcessChangeEvents;


		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Event handlers

		private void btnAdd1_Click(object sender, EventArgs e)
		{
			if (selectSet == SelectSetType.SelectSet_None)
			{
				selectSet = SelectSetType.SelectSet_1;
				btnSelect_set1.Text = "Stop selection";
				currentXView.PickingType("PARTS");
			}
			else
			{
				currentXView.PickingType("NONE");
				btnSelect_set1.Text = "Select";
				selectSet = SelectSetType.SelectSet_None;
			}
			updateUI();
		}

		private void btnAdd2_Click(object sender, EventArgs e)
		{
			if (selectSet == SelectSetType.SelectSet_None)
			{
				selectSet = SelectSetType.SelectSet_2;
				btnSelect_set2.Text = "Stop selection";
				currentXView.PickingType("PARTS");
			}
			else
			{
				currentXView.PickingType("NONE");
				btnSelect_set2.Text = "Select";
				selectSet = SelectSetType.SelectSet_None;
			}
			updateUI();
		}

		private void btnRemove1_Click(object sender, EventArgs e)
		{
			foreach (ListViewItem item in listCompareSet1.SelectedItems)
			{
				ModelCompareNodeItem tagItem = item.Tag as ModelCompareNodeItem;

				if (tagItem != null)
				{
					// elementID 0 addresses the whole part, so unhiding and recolouring act on the
					// part even for a surface item.
					ISF_Node foundedNode = currentXView.SceneGetSFNodeFromID(tagItem.guidID, 0);
					if (foundedNode != null)
					{
						foundedNode.Hide(false);
						foundedNode.SetExtColor(tagItem.extColorRed, tagItem.extColorGreen, tagItem.extColorBlue);
					}
				}
			}
			listCompareSet1.BeginUpdate();
			// Removes the first selected item until none remain. SelectedItems shrinks with each
			// removal, so it cannot be enumerated while items are being removed.
			while (listCompareSet1.SelectedItems.Count > 0)
			{
				listCompareSet1.Items.Remove(listCompareSet1.SelectedItems[0]);
			}
			listCompareSet1.EndUpdate();

			isSet1Modifyed = true;
			updateUI();
		}


		private void btnRemove2_Click(object sender, EventArgs e)
		{
			foreach (ListViewItem item in listCompareSet2.SelectedItems)
			{
				ModelCompareNodeItem tagItem = item.Tag as ModelCompareNodeItem;

				if (tagItem != null)
				{
					ISF_Node foundedNode = currentXView.SceneGetSFNodeFromID(tagItem.guidID, 0);
					if (foundedNode != null)
					{
						foundedNode.Hide(false);
						foundedNode.SetExtColor(tagItem.extColorRed, tagItem.extColorGreen, tagItem.extColorBlue);
					}
				}
			}
			listCompareSet2.BeginUpdate();
			while (listCompareSet2.SelectedItems.Count > 0)
			{
				listCompareSet2.Items.Remove(listCompareSet2.SelectedItems[0]);
			}
			listCompareSet2.EndUpdate();

			isSet2Modifyed = true;
			updateUI();
		}


		private void checkMinDistance()
		{
			Cursor.Current = Cursors.WaitCursor;

			// With either set empty there is nothing to measure, so no markup is created.
			if (listCompareSet1.Items.Count == 0 || listCompareSet2.Items.Count == 0)
			{
				return;
			}

			double point1X = 0.0;
			double point1Y = 0.0;
			double point1Z = 0.0;
			double point2X = 10.0;
			double point2Y = 10.0;
			double point2Z = 10.0;
			string approximationMessage = "unknown";

			SF_Point firstClosestPoint = null;
			SF_Point secondClosestPoint = null;
			int varResult;

			currentXView.CompareFindClosestPoints(m_firstSetID, m_secondSetID, out firstClosestPoint, out secondClosestPoint, out varResult);

			// show error message if set intersect
			if (varResult == 2)
			{
				MsgBoxCentered msgBox = new MsgBoxCentered();
				string message = "Unable to calculate minimum distance, compare sets intersect.\r\n" +
					"Please, reselect compare set items.";
				string caption = "Intersection is detected";
				msgBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			bool isCorrectedExactClosestPoints;
			isCorrectedExactClosestPoints = UpdateClosestPoints(ref firstClosestPoint, ref secondClosestPoint);
			approximationMessage = isCorrectedExactClosestPoints ? "Result with improved accuracy" : "Result with approximate accuracy";

			// Identical refined points mean the sets touch. This check also keeps GetUnitVector
			// below from dividing by a zero length for the markup direction.
			if (firstClosestPoint.x == secondClosestPoint.x &&
				firstClosestPoint.y == secondClosestPoint.y &&
				firstClosestPoint.z == secondClosestPoint.z)
			{
				MsgBoxCentered msgBox = new MsgBoxCentered();
				string message = "Unable to calculate minimum distance, compare sets are connected.\r\n" +
					"Please, reselect compare set items.";
				string caption = "Connection is detected";
				msgBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			ISF_MarkupDistance markup = currentXView.SceneCreateMarkup("Distance") as ISF_MarkupDistance;

			if (markup == null)
			{
				return;
			}

			markup.DistanceType = "Normal";
			markup.SetFirstPoint(firstClosestPoint.x, firstClosestPoint.y, firstClosestPoint.z);
			markup.SetSecondPoint(secondClosestPoint.x, secondClosestPoint.y, secondClosestPoint.z);

			SF_Point aims = currentXView.ViewGetTargetPoint(0);
			SF_Point cameraPosition = currentXView.ViewGetEyePoint(0);

			SF_Point UnitVector = GetUnitVector(aims, cameraPosition);
			SF_Point unitMarkup = GetUnitVector(firstClosestPoint, secondClosestPoint);

			SF_Point offsetVector = new SF_PointClass();
			// Cross product of the measured direction and the view direction. The result is
			// perpendicular to both, so the label moves sideways on screen instead of toward the
			// camera. Its length is the sine of the angle between them, so the offset shrinks as
			// the measured line turns toward the line of sight.
			offsetVector.x = unitMarkup.y * UnitVector.z - UnitVector.y * unitMarkup.z;
			offsetVector.y = unitMarkup.z * UnitVector.x - UnitVector.z * unitMarkup.x;
			offsetVector.z = unitMarkup.x * UnitVector.y - UnitVector.x * unitMarkup.y;

			SF_Point middlePoint = new SF_PointClass();
			middlePoint.x = firstClosestPoint.x + (secondClosestPoint.x - firstClosestPoint.x) / 2.0;
			middlePoint.y = firstClosestPoint.y + (secondClosestPoint.y - firstClosestPoint.y) / 2.0;
			middlePoint.z = firstClosestPoint.z + (secondClosestPoint.z - firstClosestPoint.z) / 2.0;

			sf_node rootNode = currentXView.SceneGetRootNode();
			SF_Point minPoint = (SF_Point)((ISF_Node)rootNode).MinPoint;
			SF_Point maxPoint = (SF_Point)((ISF_Node)rootNode).MaxPoint;

			// Offset is 10% of the scene bounding-box diagonal. For example, a 3 × 4 × 0 box has a
			// diagonal of 5 and gives an offset of 0.5.
			double offsetDistance = Math.Sqrt(
				Math.Pow((maxPoint.x - minPoint.x), 2) +
				Math.Pow((maxPoint.y - minPoint.y), 2) +
				Math.Pow((maxPoint.z - minPoint.z), 2)
				) * 0.1;

			SF_Point newPoint = CalculateMarkupPoint(offsetVector, middlePoint, offsetDistance);

			if (newPoint == null)
			{
				markup.SetPosition((point1X + point2X) / 2.0, (point1Y + point2Y) / 2.0, (point1Z + point2Z) / 2.0);
			}
			else
			{
				markup.SetPosition(newPoint.x, newPoint.y, newPoint.z);
			}

			markup.StayFront = true;
			markup.SetXText("Minimum Distance Plug-in created this measurement. " + approximationMessage);
			currentXView.SceneInsertMarkup(markup);
			currentXView.Refresh();

			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Returns the unit vector pointing from focusPoint to cameraPoint. Coincident points give
		/// a zero length and NaN components.
		/// </summary>
		private static SF_Point GetUnitVector(ISF_Point focusPoint, ISF_Point cameraPoint)
		{
			SF_Point aimToCam = new SF_PointClass();
			aimToCam.x = cameraPoint.x - focusPoint.x;
			aimToCam.y = cameraPoint.y - focusPoint.y;
			aimToCam.z = cameraPoint.z - focusPoint.z;

			double moduleAtoCso = Math.Sqrt(
				Math.Pow(aimToCam.x, 2) +
				Math.Pow(aimToCam.y, 2) +
				Math.Pow(aimToCam.z, 2)
			);

			// Parameterization by module
			aimToCam.x = aimToCam.x / (moduleAtoCso);
			aimToCam.y = aimToCam.y / (moduleAtoCso);
			aimToCam.z = aimToCam.z / (moduleAtoCso);

			return aimToCam;
		}

		private static SF_Point CalculateMarkupPoint(ISF_Point offsetVector, ISF_Point middlePoint, double offsetDistance)
		{
			SF_Point markupPoint = new SF_PointClass();
			markupPoint.x = offsetVector.x * offsetDistance + middlePoint.x;
			markupPoint.y = offsetVector.y * offsetDistance + middlePoint.y;
			markupPoint.z = offsetVector.z * offsetDistance + middlePoint.z;

			return markupPoint;
		}

		/// <summary>
		/// Refines the engine's closest points against the actual mesh triangles. Returns false,
		/// leaving both points untouched, when no triangle touching either point was found. The
		/// caller then labels the result as approximate.
		/// </summary>
		private bool UpdateClosestPoints(ref SF_Point firstPoint, ref SF_Point secondPoint)
		{
			ArrayList edgePoints = new ArrayList();
			FindClosestTrianglesFromPoint(firstPoint, listCompareSet1, ref edgePoints);
			ArrayList points2 = new ArrayList();
			FindClosestTrianglesFromPoint(secondPoint, listCompareSet2, ref points2);

			// edges are not found
			if (points2.Count == 0)
			{
				return false;
			}

			if (edgePoints.Count == 0 || points2.Count == 0)
			{
				return false;
			}

			double shortestDistance = Math.Pow((firstPoint.x - secondPoint.x), 2) +
				Math.Pow((firstPoint.y - secondPoint.y), 2) +
				Math.Pow((firstPoint.z - secondPoint.z), 2);

			double shortestDistanceUpdated;
			double shortestDistanceUpdatedLast = shortestDistance;

			Vector3 variablePoint, fixedPoint;

			variablePoint = new Vector3((float)firstPoint.x, (float)firstPoint.y, (float)firstPoint.z);
			fixedPoint = new Vector3((float)secondPoint.x, (float)secondPoint.y, (float)secondPoint.z);

			// Alternating refinement. The first call moves variablePoint onto set 1 triangles
			// nearest to fixedPoint. The second moves fixedPoint onto set 2 triangles nearest to
			// the new variablePoint. The running minimum only ever decreases, and every pass that
			// repeats drops it by at least 0.001. So a starting squared distance of 4.0 allows at
			// most 4000 passes.
			do
			{
				shortestDistanceUpdated = shortestDistanceUpdatedLast;

				FindClosestPoints(ref variablePoint, edgePoints, ref fixedPoint, ref shortestDistanceUpdatedLast);
				FindClosestPoints(ref fixedPoint, points2, ref variablePoint, ref shortestDistanceUpdatedLast);

				// max distance difference on both iteration equal 0.001
			} while (Math.Abs(shortestDistanceUpdated - shortestDistanceUpdatedLast) >= 0.001);

			firstPoint = variablePoint.toSFPoint();
			secondPoint = fixedPoint.toSFPoint();
			return true;
		}

		/// <summary>
		/// shortestDistanceUpdated is a squared distance shared across all triangles and both
		/// calls. A candidate replaces variablePoint only when it is strictly closer than every
		/// earlier candidate. If no triangle improves on it, variablePoint keeps its previous
		/// value.
		/// </summary>
		static void FindClosestPoints(ref Vector3 variablePoint, IList trianglePointsArray, ref Vector3 fixedPoint, ref double shortestDistanceUpdated)
		{
			foreach (Triangle triangle in trianglePointsArray)
			{
				double distance;

				Plane trianglePlane = new Plane(triangle.p1, triangle.p2, triangle.p3);
				float distanceToPlane = trianglePlane.GetDistance(fixedPoint);
				Vector3 pointInPlane = fixedPoint - distanceToPlane * trianglePlane.Normal;

				// When the projection falls outside the triangle, the nearest point lies on one of
				// the three edges. So the closest point on each edge segment becomes a candidate.
				if (Vector3.PointInTriangle(pointInPlane, triangle.p1, triangle.p2, triangle.p3))
				{
					distance = (pointInPlane - fixedPoint).LengthSquared; // length between two points
					if (distance < shortestDistanceUpdated)
					{
						shortestDistanceUpdated = distance;
						variablePoint = pointInPlane;
					}
				}
				else
				{
					ArrayList points = new ArrayList();
					points.Add(Vector3.ClosestPointOnLineSegment(triangle.p1, triangle.p2, fixedPoint));
					points.Add(Vector3.ClosestPointOnLineSegment(triangle.p2, triangle.p3, fixedPoint));
					points.Add(Vector3.ClosestPointOnLineSegment(triangle.p3, triangle.p1, fixedPoint));

					foreach (Vector3 point in points)
					{
						distance = (point - fixedPoint).LengthSquared; // length between two points

						if (distance < shortestDistanceUpdated)
						{
							shortestDistanceUpdated = distance;
							variablePoint = point;
						}
					}
				}
			}
		}

		/// <summary>
		/// Only the first part whose vertex array contains the point exactly contributes triangles,
		/// and only those triangles that use that vertex. If the engine's point is not one of the
		/// mesh vertices, edgePoints stays empty.
		/// </summary>
		private void FindClosestTrianglesFromPoint(ISF_Point point, ListView listCompareSet, ref ArrayList edgePoints)
		{
			ArrayList parts = new ArrayList();

			foreach (ListViewItem item in listCompareSet.Items)
			{
				ModelCompareNodeItem tagItem = item.Tag as ModelCompareNodeItem;
				if (tagItem != null)
				{
					ISF_Node foundedNode = currentXView.SceneGetSFNodeFromID(tagItem.guidID, tagItem.elementID);
					if (foundedNode != null)
					{
						if (foundedNode.NodeType == SF_NodeType.SF_Nodetype_Assembly)
						{
							// Child indexes run from 1 to ChildrenCount inclusive. Only direct
							// Part children are collected, so parts nested in sub-assemblies are
							// not searched.
							for (int i = 1; i <= foundedNode.ChildrenCount; i++)
							{
								ISF_Node child = foundedNode.get_ChildItem(i) as ISF_Node;

								if ((child != null) && (child.NodeType == SF_NodeType.SF_Nodetype_Part))
								{
									parts.Add(child);
								}
							}
						}
						else
						{
							if (foundedNode.NodeType == SF_NodeType.SF_Nodetype_Part)
							{
								parts.Add(foundedNode);
							}
						}
					}
				}
			}

			foreach (ISF_Node foundedNode in parts)
			{
				GetTriangleValues triangleValue;

				bool isPointFind = checkPointOwner(point, foundedNode, out triangleValue);

				if (isPointFind)
				{
					ComparePartItemVertexArrayWithPoint(point, foundedNode, triangleValue, ref edgePoints);
					break;
				}
			}
		}

		/// <summary>
		/// Matches by exact double equality against the flat x,y,z vertex array, so vertex k
		/// occupies indexes 3k to 3k+2. Any exception from GetTriangles counts as "not the owner".
		/// Only the vertex and triangle index arrays are kept for the caller.
		/// </summary>
		static bool checkPointOwner(ISF_Point comparePoint, ISF_Node originalNode, out GetTriangleValues triangleValues)
		{
			triangleValues = null;
			try
			{
				double[] NormalArray = null;
				double[] VertexCoordinates = null;
				uint[] TriangleVertexIndexes = null;
				uint[] EdgeVertexIndexes = null;
				uint[] PolygonVertexIndexes = null;
				uint PropertyID = 0;

				originalNode.GetTriangles(out VertexCoordinates, out TriangleVertexIndexes, out NormalArray, out EdgeVertexIndexes, out PolygonVertexIndexes, out PropertyID);

				for (int i = 0; i < VertexCoordinates.Length; i += 3)
				{
					if (
						(VertexCoordinates[i] == comparePoint.x) &&
						(VertexCoordinates[i + 1] == comparePoint.y) &&
						(VertexCoordinates[i + 2] == comparePoint.z)
					)
					{
						triangleValues = new GetTriangleValues();
						triangleValues.vertexCoordinates = VertexCoordinates;
						triangleValues.triangleVertexIndexes = TriangleVertexIndexes;

						return true;
					}
				}
			}
			catch (Exception)
			{
				// pass exceptions
				return false;
			}
			return false;
		}

		private void ComparePartItemVertexArrayWithPoint(ISF_Point comparePoint, ISF_Node originalNode, GetTriangleValues triangleValues, ref ArrayList trianglePoints)
		{
			ArrayList verticesCoordinates = new ArrayList();

			for (int i = 0; i < triangleValues.vertexCoordinates.Length; i += 3)
			{
				Vector3 vertexCoordinate;
				vertexCoordinate.x = (float)(triangleValues.vertexCoordinates[i]);
				vertexCoordinate.y = (float)(triangleValues.vertexCoordinates[i + 1]);
				vertexCoordinate.z = (float)(triangleValues.vertexCoordinates[i + 2]);

				verticesCoordinates.Add(vertexCoordinate);
			}

			// Each triple of indexes names one triangle. For example, indexes 4,7,9 take vertices
			// 4, 7 and 9, which sit at coordinates 12–14, 21–23 and 27–29. The else-if chain adds
			// a triangle at most once, even if the point matched more than one corner.
			for (int i = 0; i < triangleValues.triangleVertexIndexes.Length; i += 3)
			{
				Triangle triangle;

				triangle.p1 = (Vector3)(verticesCoordinates[(int)(triangleValues.triangleVertexIndexes[i])]);
				triangle.p2 = (Vector3)(verticesCoordinates[(int)(triangleValues.triangleVertexIndexes[i + 1])]);
				triangle.p3 = (Vector3)(verticesCoordinates[(int)(triangleValues.triangleVertexIndexes[i + 2])]);

				// The vertices were converted to float above. A match therefore needs
				// comparePoint's components to equal those float values exactly.
				if ((comparePoint.x == triangle.p1.x) &&
					(comparePoint.y == triangle.p1.y) &&
					(comparePoint.z == triangle.p1.z)
				)
				{
					trianglePoints.Add(triangle);
				}
				else if ((comparePoint.x == triangle.p2.x) &&
						(comparePoint.y == triangle.p2.y) &&
						(comparePoint.z == triangle.p2.z)
				)
				{
					trianglePoints.Add(triangle);
				}
				else if ((comparePoint.x == triangle.p3.x) &&
						(comparePoint.y == triangle.p3.y) &&
						(comparePoint.z == triangle.p3.z)
				)
				{
					trianglePoints.Add(triangle);
				}
			}
		}

		private void currentXV_HilightedPart(string InstanceGuid, int elementId, bool flag)
		{
			if (selectSet == SelectSetType.SelectSet_None)
			{
				return;
			}

			// Highlight events with flag false are ignored, as is everything when no set is
			// picking.
			if (!flag)
			{
				return;
			}

			ISF_Node pickedNode = currentXView.SceneGetSFNodeFromID(InstanceGuid, elementId);
			processingPickNode(pickedNode);
		}

		private void currentXV_Pick(int id)
		{
			ISF_Node pickedNode = currentXView.PickGetNode() as ISF_Node;
			processingPickNode(pickedNode);
		}

		private void processingPickNode(ISF_Node pickedNode)
		{
			if (pickedNode == null)
			{
				return;
			}

			currentXView.PickingType("None");
			currentXView.PickingType("PARTS");

			string guidID;
			int elementID;

			pickedNode.GetPermanentID(out guidID, out elementID);

			switch (selectSet)
			{
				// Only three combinations are accepted: an assembly in Parts mode, a part in
				// Surfaces mode as picked, or a part in Parts mode. The last is widened to the
				// whole part by forcing elementID to 0 and fetching the node again. Every other
				// pick is ignored.
				case SelectSetType.SelectSet_1:
				{
					if (pickedNode.NodeType == SF_NodeType.SF_Nodetype_Assembly && rbtnSelectParts_Set1.Checked)
					{
					}
					else if (pickedNode.NodeType == SF_NodeType.SF_Nodetype_Part && rbtnSelectSurfaces_Set1.Checked)
					{
					}
					else if (pickedNode.NodeType == SF_NodeType.SF_Nodetype_Part && rbtnSelectParts_Set1.Checked)
					{
						elementID = 0;
						pickedNode = currentXView.SceneGetSFNodeFromID(guidID, elementID);
					}
					else
					{
						return;
					}
					break;
				}
				case SelectSetType.SelectSet_2:
				{
					if (pickedNode.NodeType == SF_NodeType.SF_Nodetype_Assembly && rbtnSelectParts_Set2.Checked)
					{
					}
					else if (pickedNode.NodeType == SF_NodeType.SF_Nodetype_Part && rbtnSelectSurfaces_Set2.Checked)
					{
					}
					else if (pickedNode.NodeType == SF_NodeType.SF_Nodetype_Part && rbtnSelectParts_Set2.Checked)
					{
						elementID = 0;
						pickedNode = currentXView.SceneGetSFNodeFromID(guidID, elementID);
					}
					else
					{
						return;
					}
					break;
				}
				default:
				{
					return;
				}
			}

			// add data into ListView
			ListViewItem newItem = new ListViewItem();
			newItem.Tag = new ModelCompareNodeItem(
				pickedNode.Name,
				guidID,
				elementID,
				pickedNode.ExtColorRed,
				pickedNode.ExtColorGreen,
				pickedNode.ExtColorBlue);
			newItem.Text = ((ModelCompareNodeItem)newItem.Tag).ToString();

			switch (pickedNode.NodeType)
			{
				case SF_NodeType.SF_Nodetype_Assembly:
					// Indexes follow the order in which CreateImageList adds images.
					newItem.ImageIndex = 0;
					break;
				case SF_NodeType.SF_Nodetype_Part:
					newItem.ImageIndex = elementID > 0 ? 2 : 1;
					break;
				default:
					newItem.ImageIndex = 3;
					break;
			}

			// check for duplication
			bool isDublicated = false;
			foreach (ListViewItem item1 in listCompareSet1.Items)
			{
				if (newItem.Text == item1.Tag.ToString())
				{
					isDublicated = true;
					break;
				}
			}

			bool isDublicated2 = false;
			foreach (ListViewItem item2 in listCompareSet2.Items)
			{
				if (newItem.Text == item2.Tag.ToString())
				{
					isDublicated2 = true;
					break;
				}
			}

			if (!isDublicated && !isDublicated2)
			{
				switch (selectSet)
				{
					case SelectSetType.SelectSet_1:
						listCompareSet1.Items.Add(newItem);
						isSet1Modifyed = true;
						break;
					case SelectSetType.SelectSet_2:
						listCompareSet2.Items.Add(newItem);
						isSet2Modifyed = true;
						break;
				}
				// The original colour was stored in the item's tag above. This lets Remove restore
				// it after the yellow highlight.
				pickedNode.SetExtColor(1.0f, 1.0f, 0.0f);
				updateUI();
			}
		}

		/// <summary>
		/// UpdateCompareSet must run first because checkMinDistance reads the engine sets. The
		/// modified flags are cleared even when no markup was created, so Create stays disabled
		/// until a set changes.
		/// </summary>
		private void btnCompute_Click(object sender, System.EventArgs e)
		{
			UpdateCompareSet();
			checkMinDistance();

			isSet1Modifyed = false;
			isSet2Modifyed = false;

			updateUI();
		}

		/// <summary>
		/// The engine's compare sets are rebuilt from the two lists on every Create. The set IDs
		/// must match those passed to CompareFindClosestPoints. List items whose node no longer
		/// resolves are skipped.
		/// </summary>
		private void UpdateCompareSet()
		{
			currentXView.CompareSetClear();

			foreach (ListViewItem item in listCompareSet1.Items)
			{
				ModelCompareNodeItem tagItem = item.Tag as ModelCompareNodeItem;
				if (tagItem != null)
				{
					ISF_Node foundedNode = currentXView.SceneGetSFNodeFromID(tagItem.guidID, tagItem.elementID);
					if (foundedNode != null)
					{
						currentXView.CompareSetAdd(m_firstSetID, foundedNode);
					}
				}
			}

			foreach (ListViewItem item in listCompareSet2.Items)
			{
				ModelCompareNodeItem tagItem = item.Tag as ModelCompareNodeItem;
				if (tagItem != null)
				{
					ISF_Node foundedNode = currentXView.SceneGetSFNodeFromID(tagItem.guidID, tagItem.elementID);
					if (foundedNode != null)
					{
						currentXView.CompareSetAdd(m_secondSetID, foundedNode);
					}
				}
			}
		}


		private void ShortestDistanceDlg_Shown(object sender, EventArgs e)
		{
			updateUI();
		}


		private void rbtnSelectParts_CheckedChanged(object sender, EventArgs e)
		{
			if (enableProcessChangeEvents)
			{
				FromUIToSettings();
			}
		}

		private void rbtnSelectSurfaces_CheckedChanged(object sender, EventArgs e)
		{
			if (enableProcessChangeEvents)
			{
				FromUIToSettings();
			}
		}


		private void toolStrip_AboutMenuItem_Click(object sender, EventArgs e)
		{
			// TopMost is turned off while the modal About box is open so this dialog cannot cover
			// it. The previous value is restored afterwards.
			bool prevTopMost = TopMost;
			TopMost = false;
			AboutDlg aboutDlg = new AboutDlg();
			aboutDlg.ShowDialog();
			TopMost = prevTopMost;
		}


		private void toolStrip_HelpMenuItem_Click(object sender, EventArgs e)
		{
			string helpPath = StartupPath.CombineWithModulePath("Minimum Distance.chm");
			if (File.Exists(helpPath))
			{
				Help.ShowHelp(this, helpPath);
			}
			else
			{
				MsgBoxCentered msgBox = new MsgBoxCentered();
				string message = "Unable to retrieve help file" + "\r\n\r\n" + helpPath;
				string caption = "Error opening Help file";
				msgBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}


		private void ShortestDistanceDlg_FormClosed(object sender, FormClosedEventArgs e)
		{
			CloseFormEvent.GenerateEvent();
		}

		#endregion
		#region Misc UI functions


		protected ImageList CreateImageList()
		{
			ImageList imageList = new ImageList();
			imageList.ColorDepth = ColorDepth.Depth32Bit;

			imageList.Images.Add(new System.Drawing.Icon(GetType(), "resource.tree.assembly.ico"));
			imageList.Images.Add(new System.Drawing.Icon(GetType(), "resource.tree.item.ico"));
			imageList.Images.Add(new System.Drawing.Icon(GetType(), "resource.tree.surface.ico"));
			imageList.Images.Add(new System.Drawing.Icon(GetType(), "resource.tree.fail.ico"));

			return imageList;
		}

		private void FromSettingsToUI()
		{
			// Events are suppressed so that each Checked assignment does not write the
			// half-updated radio state back into analyzeSettings.
			enableProcessChangeEvents = false;

			rbtnSelectParts_Set1.Checked = analyzeSettings.typeSelParts_Set1 == SelectItemType.typeSelectParts;
			rbtnSelectSurfaces_Set1.Checked = analyzeSettings.typeSelParts_Set1 == SelectItemType.typeSelectSurfaces;
			rbtnSelectParts_Set2.Checked = analyzeSettings.typeSelParts_Set2 == SelectItemType.typeSelectParts;
			rbtnSelectSurfaces_Set2.Checked = analyzeSettings.typeSelParts_Set2 == SelectItemType.typeSelectSurfaces;

			enableProcessChangeEvents = true;
		}

		private void FromUIToSettings()
		{
			// Any state other than Parts is stored as Surfaces.
			analyzeSettings.typeSelParts_Set1 = rbtnSelectParts_Set1.Checked ? SelectItemType.typeSelectParts : SelectItemType.typeSelectSurfaces;
			analyzeSettings.typeSelParts_Set2 = rbtnSelectParts_Set2.Checked ? SelectItemType.typeSelectParts : SelectItemType.typeSelectSurfaces;
		}

		private void updateUI()
		{
			if (selectSet == SelectSetType.SelectSet_None)
			{
				// set 1 part
				listCompareSet1.Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);

				// Once a set has items, only its current selection mode stays enabled. This keeps
				// a set from mixing parts and surfaces.
				if (listCompareSet1.Items.Count > 0)
				{
					if (rbtnSelectParts_Set1.Checked)
					{
						rbtnSelectParts_Set1.Enabled = true;
						rbtnSelectSurfaces_Set1.Enabled = false;
					}
					else
					{
						rbtnSelectParts_Set1.Enabled = false;
						rbtnSelectSurfaces_Set1.Enabled = true;
					}
				}
				else
				{
					rbtnSelectParts_Set1.Enabled = true;
					rbtnSelectSurfaces_Set1.Enabled = true;
				}

				btnSelect_set1.Enabled = true;
				btnRemove_set1.Enabled = (listCompareSet1.SelectedItems.Count > 0);

				// set 2 part
				listCompareSet2.Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);

				if (listCompareSet2.Items.Count > 0)
				{
					if (rbtnSelectParts_Set2.Checked)
					{
						rbtnSelectParts_Set2.Enabled = true;
						rbtnSelectSurfaces_Set2.Enabled = false;
					}
					else
					{
						rbtnSelectParts_Set2.Enabled = false;
						rbtnSelectSurfaces_Set2.Enabled = true;
					}
				}
				else
				{
					rbtnSelectParts_Set2.Enabled = true;
					rbtnSelectSurfaces_Set2.Enabled = true;
				}

				btnSelect_set2.Enabled = true;
				btnRemove_set2.Enabled = (listCompareSet2.SelectedItems.Count > 0);

				// Create is offered only when both sets have items and at least one changed since
				// the last Create.
				if (listCompareSet1.Items.Count > 0 && listCompareSet2.Items.Count > 0)
				{
					if (isSet1Modifyed || isSet2Modifyed)
					{
						btnAnalyze.Enabled = true;
					}
					else
					{
						btnAnalyze.Enabled = false;
					}
				}
				else
				{
					btnAnalyze.Enabled = false;
				}
			}
			else
			{
				if (selectSet == SelectSetType.SelectSet_1)
				{
					btnSelect_set2.Enabled = false;
				}
				else
				{
					btnSelect_set1.Enabled = false;
				}

				rbtnSelectParts_Set1.Enabled = false;
				rbtnSelectSurfaces_Set1.Enabled = false;
				btnRemove_set1.Enabled = false;
				rbtnSelectParts_Set2.Enabled = false;
				rbtnSelectSurfaces_Set2.Enabled = false;
				btnRemove_set2.Enabled = false;
				btnAnalyze.Enabled = false;
			}
		}

		private void toolStrip_btnCancel_Click(object sender, System.EventArgs e)
		{
			if (selectSet == SelectSetType.SelectSet_None)
			{
				return;
			}

			// Both buttons are reset because either set may be the one currently picking.
			btnSelect_set1.Text = "Select";
			btnSelect_set2.Text = "Select";
			currentXView.PickingType("NONE");
			selectSet = SelectSetType.SelectSet_None;
			updateUI();
		}


		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void toolStrip_MouseEnter(object sender, EventArgs e)
		{
			// Focus the dialog now to give the user visual feedback
			// that the tool tips button is pressed
			if (!Focused)
			{
				Focus();
			}
		}

		private void listCompareSet1_SelectedIndexChanged(object sender, EventArgs e)
		{
			updateUI();
		}

		private void listCompareSet2_SelectedIndexChanged(object sender, EventArgs e)
		{
			updateUI();
		}


		#endregion
		#region Windows Form Designer generated code

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShortestDistanceDlg));
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.listCompareSet2 = new System.Windows.Forms.ListView();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.rbtnSelectSurfaces_Set2 = new System.Windows.Forms.RadioButton();
			this.rbtnSelectParts_Set2 = new System.Windows.Forms.RadioButton();
			this.btnRemove_set2 = new System.Windows.Forms.Button();
			this.btnSelect_set2 = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.listCompareSet1 = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.btnRemove_set1 = new System.Windows.Forms.Button();
			this.rbtnSelectSurfaces_Set1 = new System.Windows.Forms.RadioButton();
			this.btnSelect_set1 = new System.Windows.Forms.Button();
			this.rbtnSelectParts_Set1 = new System.Windows.Forms.RadioButton();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnAnalyze = new System.Windows.Forms.Button();
			this.toolStrip = new System.Windows.Forms.ToolStrip();
			this.toolStrip_btnCancel = new System.Windows.Forms.ToolStripButton();
			this.toolStrip_btnHelp = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolStrip_HelpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStrip_AboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.toolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.listCompareSet2);
			this.groupBox2.Controls.Add(this.rbtnSelectSurfaces_Set2);
			this.groupBox2.Controls.Add(this.rbtnSelectParts_Set2);
			this.groupBox2.Controls.Add(this.btnRemove_set2);
			this.groupBox2.Controls.Add(this.btnSelect_set2);
			this.groupBox2.Location = new System.Drawing.Point(9, 211);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(336, 175);
			this.groupBox2.TabIndex = 8;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Compare Set #2";
			// 
			// listCompareSet2
			// 
			this.listCompareSet2.Activation = System.Windows.Forms.ItemActivation.OneClick;
			this.listCompareSet2.BackColor = System.Drawing.Color.White;
			this.listCompareSet2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {	this.columnHeader2});
			this.listCompareSet2.ForeColor = System.Drawing.Color.Black;
			this.listCompareSet2.FullRowSelect = true;
			this.listCompareSet2.GridLines = true;
			this.listCompareSet2.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.listCompareSet2.HideSelection = false;
			this.listCompareSet2.Location = new System.Drawing.Point(8, 17);
			this.listCompareSet2.Margin = new System.Windows.Forms.Padding(4);
			this.listCompareSet2.Name = "listCompareSet2";
			this.listCompareSet2.ShowGroups = false;
			this.listCompareSet2.ShowItemToolTips = true;
			this.listCompareSet2.Size = new System.Drawing.Size(320, 122);
			this.listCompareSet2.TabIndex = 27;
			this.listCompareSet2.UseCompatibleStateImageBehavior = false;
			this.listCompareSet2.View = System.Windows.Forms.View.Details;
			this.listCompareSet2.SelectedIndexChanged += new System.EventHandler(this.listCompareSet2_SelectedIndexChanged);
			// 
			// rbtnSelectSurfaces_Set2
			// 
			this.rbtnSelectSurfaces_Set2.AutoSize = true;
			this.rbtnSelectSurfaces_Set2.Location = new System.Drawing.Point(72, 147);
			this.rbtnSelectSurfaces_Set2.Name = "rbtnSelectSurfaces_Set2";
			this.rbtnSelectSurfaces_Set2.Size = new System.Drawing.Size(67, 17);
			this.rbtnSelectSurfaces_Set2.TabIndex = 26;
			this.rbtnSelectSurfaces_Set2.TabStop = true;
			this.rbtnSelectSurfaces_Set2.Text = "Surfaces";
			this.rbtnSelectSurfaces_Set2.UseVisualStyleBackColor = true;
			this.rbtnSelectSurfaces_Set2.CheckedChanged += new System.EventHandler(this.rbtnSelectSurfaces_CheckedChanged);
			// 
			// rbtnSelectParts_Set2
			// 
			this.rbtnSelectParts_Set2.AutoSize = true;
			this.rbtnSelectParts_Set2.Location = new System.Drawing.Point(15, 147);
			this.rbtnSelectParts_Set2.Name = "rbtnSelectParts_Set2";
			this.rbtnSelectParts_Set2.Size = new System.Drawing.Size(49, 17);
			this.rbtnSelectParts_Set2.TabIndex = 25;
			this.rbtnSelectParts_Set2.TabStop = true;
			this.rbtnSelectParts_Set2.Text = "Parts";
			this.rbtnSelectParts_Set2.UseVisualStyleBackColor = true;
			this.rbtnSelectParts_Set2.CheckedChanged += new System.EventHandler(this.rbtnSelectParts_CheckedChanged);
			// 
			// btnRemove_set2
			// 
			this.btnRemove_set2.Enabled = false;
			this.btnRemove_set2.Location = new System.Drawing.Point(257, 143);
			this.btnRemove_set2.Name = "btnRemove_set2";
			this.btnRemove_set2.Size = new System.Drawing.Size(72, 26);
			this.btnRemove_set2.TabIndex = 6;
			this.btnRemove_set2.Text = "Remove";
			this.btnRemove_set2.Click += new System.EventHandler(this.btnRemove2_Click);
			// 
			// btnSelect_set2
			// 
			this.btnSelect_set2.Location = new System.Drawing.Point(160, 143);
			this.btnSelect_set2.Name = "btnSelect_set2";
			this.btnSelect_set2.Size = new System.Drawing.Size(91, 26);
			this.btnSelect_set2.TabIndex = 5;
			this.btnSelect_set2.Text = "Select";
			this.btnSelect_set2.Click += new System.EventHandler(this.btnAdd2_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.listCompareSet1);
			this.groupBox1.Controls.Add(this.btnRemove_set1);
			this.groupBox1.Controls.Add(this.rbtnSelectSurfaces_Set1);
			this.groupBox1.Controls.Add(this.btnSelect_set1);
			this.groupBox1.Controls.Add(this.rbtnSelectParts_Set1);
			this.groupBox1.Location = new System.Drawing.Point(9, 32);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(336, 175);
			this.groupBox1.TabIndex = 7;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Compare Set #1";
			// 
			// listCompareSet1
			// 
			this.listCompareSet1.BackColor = System.Drawing.Color.White;
			this.listCompareSet1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {	this.columnHeader1});
			this.listCompareSet1.ForeColor = System.Drawing.Color.Black;
			this.listCompareSet1.FullRowSelect = true;
			this.listCompareSet1.GridLines = true;
			this.listCompareSet1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.listCompareSet1.HideSelection = false;
			this.listCompareSet1.Location = new System.Drawing.Point(8, 17);
			this.listCompareSet1.Margin = new System.Windows.Forms.Padding(4);
			this.listCompareSet1.Name = "listCompareSet1";
			this.listCompareSet1.ShowGroups = false;
			this.listCompareSet1.ShowItemToolTips = true;
			this.listCompareSet1.Size = new System.Drawing.Size(320, 122);
			this.listCompareSet1.TabIndex = 25;
			this.listCompareSet1.UseCompatibleStateImageBehavior = false;
			this.listCompareSet1.View = System.Windows.Forms.View.Details;
			this.listCompareSet1.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.listCompareSet1_ControlAdded);
			this.listCompareSet1.SelectedIndexChanged += new System.EventHandler(this.listCompareSet1_SelectedIndexChanged);
			// 
			// btnRemove_set1
			// 
			this.btnRemove_set1.Enabled = false;
			this.btnRemove_set1.Location = new System.Drawing.Point(256, 143);
			this.btnRemove_set1.Name = "btnRemove_set1";
			this.btnRemove_set1.Size = new System.Drawing.Size(72, 26);
			this.btnRemove_set1.TabIndex = 2;
			this.btnRemove_set1.Text = "Remove";
			this.btnRemove_set1.Click += new System.EventHandler(this.btnRemove1_Click);
			// 
			// rbtnSelectSurfaces_Set1
			// 
			this.rbtnSelectSurfaces_Set1.AutoSize = true;
			this.rbtnSelectSurfaces_Set1.Location = new System.Drawing.Point(72, 147);
			this.rbtnSelectSurfaces_Set1.Name = "rbtnSelectSurfaces_Set1";
			this.rbtnSelectSurfaces_Set1.Size = new System.Drawing.Size(67, 17);
			this.rbtnSelectSurfaces_Set1.TabIndex = 24;
			this.rbtnSelectSurfaces_Set1.TabStop = true;
			this.rbtnSelectSurfaces_Set1.Text = "Surfaces";
			this.rbtnSelectSurfaces_Set1.UseVisualStyleBackColor = true;
			this.rbtnSelectSurfaces_Set1.CheckedChanged += new System.EventHandler(this.rbtnSelectSurfaces_CheckedChanged);
			// 
			// btnSelect_set1
			// 
			this.btnSelect_set1.Location = new System.Drawing.Point(160, 143);
			this.btnSelect_set1.Name = "btnSelect_set1";
			this.btnSelect_set1.Size = new System.Drawing.Size(90, 26);
			this.btnSelect_set1.TabIndex = 1;
			this.btnSelect_set1.Text = "Select";
			this.btnSelect_set1.Click += new System.EventHandler(this.btnAdd1_Click);
			// 
			// rbtnSelectParts_Set1
			// 
			this.rbtnSelectParts_Set1.AutoSize = true;
			this.rbtnSelectParts_Set1.Location = new System.Drawing.Point(15, 147);
			this.rbtnSelectParts_Set1.Name = "rbtnSelectParts_Set1";
			this.rbtnSelectParts_Set1.Size = new System.Drawing.Size(49, 17);
			this.rbtnSelectParts_Set1.TabIndex = 23;
			this.rbtnSelectParts_Set1.TabStop = true;
			this.rbtnSelectParts_Set1.Text = "Parts";
			this.rbtnSelectParts_Set1.UseVisualStyleBackColor = true;
			this.rbtnSelectParts_Set1.CheckedChanged += new System.EventHandler(this.rbtnSelectParts_CheckedChanged);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(270, 393);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 26);
			this.btnClose.TabIndex = 9;
			this.btnClose.Text = "Cancel";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnAnalyze
			// 
			this.btnAnalyze.Location = new System.Drawing.Point(191, 393);
			this.btnAnalyze.Name = "btnAnalyze";
			this.btnAnalyze.Size = new System.Drawing.Size(75, 26);
			this.btnAnalyze.TabIndex = 11;
			this.btnAnalyze.Text = "Create";
			this.btnAnalyze.Click += new System.EventHandler(this.btnCompute_Click);
			// 
			// toolStrip
			// 
			this.toolStrip.AllowMerge = false;
			this.toolStrip.AutoSize = false;
			this.toolStrip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.toolStrip.Dock = System.Windows.Forms.DockStyle.None;
			this.toolStrip.GripMargin = new System.Windows.Forms.Padding(0);
			this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {	this.toolStrip_btnCancel,
																																								this.toolStrip_btnHelp});
			this.toolStrip.Location = new System.Drawing.Point(9, 2);
			this.toolStrip.Margin = new System.Windows.Forms.Padding(9, 10, 9, 10);
			this.toolStrip.Name = "toolStrip";
			this.toolStrip.Padding = new System.Windows.Forms.Padding(0);
			this.toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.toolStrip.Size = new System.Drawing.Size(336, 25);
			this.toolStrip.TabIndex = 16;
			this.toolStrip.Text = "toolStrip";
			this.toolStrip.MouseEnter += new System.EventHandler(this.toolStrip_MouseEnter);
			// 
			// toolStrip_btnCancel
			// 
			this.toolStrip_btnCancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStrip_btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("toolStrip_btnCancel.Image")));
			this.toolStrip_btnCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStrip_btnCancel.Name = "toolStrip_btnCancel";
			this.toolStrip_btnCancel.Size = new System.Drawing.Size(23, 22);
			this.toolStrip_btnCancel.Text = "Cancel current operation";
			this.toolStrip_btnCancel.Click += new System.EventHandler(this.toolStrip_btnCancel_Click);
			// 
			// toolStrip_btnHelp
			// 
			this.toolStrip_btnHelp.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStrip_btnHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStrip_btnHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {	this.toolStrip_HelpMenuItem,
																																										this.toolStrip_AboutMenuItem});
			this.toolStrip_btnHelp.Image = ((System.Drawing.Image)(resources.GetObject("toolStrip_btnHelp.Image")));
			this.toolStrip_btnHelp.Name = "toolStrip_btnHelp";
			this.toolStrip_btnHelp.Size = new System.Drawing.Size(29, 22);
			// 
			// toolStrip_HelpMenuItem
			// 
			this.toolStrip_HelpMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("toolStrip_HelpMenuItem.Image")));
			this.toolStrip_HelpMenuItem.Name = "toolStrip_HelpMenuItem";
			this.toolStrip_HelpMenuItem.Size = new System.Drawing.Size(107, 22);
			this.toolStrip_HelpMenuItem.Text = "Help";
			this.toolStrip_HelpMenuItem.Click += new System.EventHandler(this.toolStrip_HelpMenuItem_Click);
			// 
			// toolStrip_AboutMenuItem
			// 
			this.toolStrip_AboutMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("toolStrip_AboutMenuItem.Image")));
			this.toolStrip_AboutMenuItem.Name = "toolStrip_AboutMenuItem";
			this.toolStrip_AboutMenuItem.Size = new System.Drawing.Size(107, 22);
			this.toolStrip_AboutMenuItem.Text = "About";
			this.toolStrip_AboutMenuItem.Click += new System.EventHandler(this.toolStrip_AboutMenuItem_Click);
			// 
			// ShortestDistanceDlg
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.AutoSize = true;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(356, 429);
			this.Controls.Add(this.toolStrip);
			this.Controls.Add(this.btnAnalyze);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ShortestDistanceDlg";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Minimum Distance";
			this.Shown += new System.EventHandler(this.ShortestDistanceDlg_Shown);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ShortestDistanceDlg_FormClosed);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ShortestDistanceDlg_FormClosing);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.toolStrip.ResumeLayout(false);
			this.toolStrip.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private ToolStrip toolStrip;
		private ToolStripButton toolStrip_btnCancel;
		private ToolStripDropDownButton toolStrip_btnHelp;
		private ToolStripMenuItem toolStrip_HelpMenuItem;
		private ToolStripMenuItem toolStrip_AboutMenuItem;
		private RadioButton rbtnSelectParts_Set1;
		private RadioButton rbtnSelectParts_Set2;
		private RadioButton rbtnSelectSurfaces_Set1;
		private RadioButton rbtnSelectSurfaces_Set2;
		private GroupBox groupBox1;
		private GroupBox groupBox2;
		private ListView listCompareSet1;
		private ListView listCompareSet2;
		private Button btnAnalyze;
		private Button btnClose;
		private Button btnRemove_set1;
		private Button btnRemove_set2;
		private Button btnSelect_set1;
		private Button btnSelect_set2;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;

		private System.ComponentModel.IContainer components;

		private void listCompareSet1_ControlAdded(object sender, ControlEventArgs e)
		{
		}
	}
}
