/*
 * Shared helpers for the WinForms tools: message boxes with fixed icons and buttons, calls
 * marshalled onto a form's UI thread, line and circle intersection on System.Windows.Point,
 * polynomial and vector-angle evaluation, and number parsing and checks. No member keeps state.
 * The intersection methods report success as a bool and return results through ref arguments,
 * which stay unchanged when they return false. parseDouble and isNumeric read numbers in invariant
 * culture, so a dot is the decimal point.
 */
namespace LaserScanning
{
  using System;
  using System.Linq;
  using System.Windows.Forms;
  using System.Text.RegularExpressions;
  using System.Configuration.Install;
  using Point = System.Windows.Point;

  internal class CommonFunctions
  {
    // *************************************************************************************
    //
    // Show Messaeg Box
    // 

    internal static DialogResult ShowMessageBox_Exclamation(string msg, string caption)
    {
      // Each overload without a caption uses CommonProperties.MessageBoxCaption instead.
      return MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation); 
    }

    internal static DialogResult ShowMessageBox_Exclamation(string msg)
    {
      return MessageBox.Show(msg, CommonProperties.MessageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation); 
    }

    internal static DialogResult ShowMessageBox_Information(string msg, string caption)
    {
      return MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Information); 
    }

    internal static DialogResult ShowMessageBox_Information(string msg)
    {
      return MessageBox.Show(msg, CommonProperties.MessageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Information); 
    }

    internal static DialogResult ShowMessageBox_Warning(string msg, string caption)
    {
      return MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning); 
    }

    internal static DialogResult ShowMessageBox_Warning(string msg)
    {
      return MessageBox.Show(msg, CommonProperties.MessageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning); 
    }

    internal static DialogResult ShowMessageBox_Question(string msg, string caption)
    {
      // Cancel is offered besides Yes and No, so callers must handle three results.
      return MessageBox.Show(msg, caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
    }

    internal static DialogResult ShowMessageBox_Question(string msg)
    {
      return MessageBox.Show(msg, CommonProperties.MessageBoxCaption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
    }

    internal static DialogResult ShowMessageBox_Error(string msg, string caption)
    {
      return MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Error); 
    }

    internal static DialogResult ShowMessageBox_Error(string msg)
    {
      return MessageBox.Show(msg, CommonProperties.MessageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Error); 
    }

    internal static void InvokeMessage(Form form, Delegate formDelegate, string message)
    {
      // Control.Invoke runs the delegate on the form's UI thread and blocks this worker until it
      // returns; the delegate must take one string.
      form.Invoke(formDelegate, new object[] { message });
    }

    internal static void InvokeFinished(Form form, Delegate formDelegate)
    {
      // A null argument array suits a delegate with no parameters.
      form.Invoke(formDelegate, null);
    }

    // *************************************************************************************
    //
    // intersection
    // 

 
    internal static bool LineIntersects(Point line1Point1, Point line1Point2, Point line2Point1, Point line2Point2, ref Point intersection)
    {
      // ub is the cross product of the two directions, which is zero for parallel lines or for a
      // line whose end points are equal. The lines count as infinite, so crossings beyond the
      // segments are returned. Example: (0,0)-(4,4) and (0,4)-(4,0) give ua = -16, ub = -32 and
      // uaFinal = 0.5, so the result is (2,2).
      double ua = ((line1Point1.Y - line2Point1.Y) * (line2Point2.X - line2Point1.X) - (line1Point1.X - line2Point1.X) * (line2Point2.Y - line2Point1.Y));
      double ub = ((line1Point2.X - line1Point1.X) * (line2Point2.Y - line2Point1.Y) - (line1Point2.Y - line1Point1.Y) * (line2Point2.X - line2Point1.X));

      if (ub == 0)
        return false;

      double uaFinal = ua / ub;

      ua = ((line1Point1.Y - line2Point1.Y) * (line1Point2.X - line1Point1.X) - (line1Point1.X - line2Point1.X) * (line1Point2.Y - line1Point1.Y));
      double ubFinal = ua / ub;

      // The result is rounded half up to whole units by adding 0.5 and taking the floor, so
      // negative offsets round the same way as positive ones.
      intersection.X = line1Point1.X + Math.Floor(0.5 + uaFinal * (line1Point2.X - line1Point1.X));
      intersection.Y = line1Point1.Y + Math.Floor(0.5 + uaFinal * (line1Point2.Y - line1Point1.Y));

      return true;
    }

    // help: http://stackoverflow.com/questions/13053061/circle-line-intersection-points

    internal static bool LineCircleIntersect(Point linePoint1, Point linePoint2, Point circlePoint, double circleRadius, ref Point intersection1, ref Point intersection2)
    {
      // The line P1 + t·(P2 − P1) is put into the circle equation, giving a·t² + b·t + c = 0; t is
      // not limited to 0..1, so hits beyond the segment count.
      double distx = linePoint2.X - linePoint1.X;
      double disty = linePoint2.Y - linePoint1.Y;
      double a = Math.Pow(distx, 2) + Math.Pow(disty, 2);
      double b = 2 * (distx * (linePoint1.X - circlePoint.X) + disty * (linePoint1.Y - circlePoint.Y));
      double c = Math.Pow((linePoint1.X - circlePoint.X), 2) + Math.Pow((linePoint1.Y - circlePoint.Y), 2) - Math.Pow(circleRadius, 2);
      double t;

      double det = b * b - 4 * a * c;
      // a is the squared segment length, so nearly equal end points mean there is no line.
      if ((a <= 0.0000001) || (det < 0))
      {
        // No real solutions.
        return false;
      }
      else if (det == 0)
      {
        // One solution.
        t = -b / (2 * a);
        // Only an exactly zero determinant counts as touching; intersection2 is left as the caller
        // passed it.
        intersection1.X = linePoint1.X + t * distx;
        intersection1.Y = linePoint1.Y + t * disty;

        return true;
      }
      else
      {
        // Two solutions.
        t = (-b + Math.Sqrt(det)) / (2 * a);
        // intersection1 takes the larger t. Example: for the line (0,0)-(2,0) and a circle of
        // radius 1 at (1,0), a = 4, b = -4, c = 0 and det = 16, so t = 1 gives (2,0) and t = 0
        // gives (0,0).
        intersection1.X = linePoint1.X + t * distx;
        intersection1.Y = linePoint1.Y + t * disty;
        t = (-b - Math.Sqrt(det)) / (2 * a);
        intersection2.X = linePoint1.X + t * distx;
        intersection2.Y = linePoint1.Y + t * disty;

        return true; 
      }
    }

    // *************************************************************************************
    //
    // lines
    // 

    internal static bool LiniarEquation(double linearCofficient, double constantTerm, double xValue, ref double yValue)
    {
      // These evaluators cannot fail and always return true.
      yValue = linearCofficient * xValue + constantTerm;
      return true;
    }

    internal static bool QuadricEquation(double quadricCofficient, double linearCofficient, double constantTerm, double xValue, ref double yValue)
    {
      yValue = quadricCofficient * Math.Pow(xValue, 2) + linearCofficient * xValue + constantTerm;
      return true; 
    }

    internal static bool CubicEquation(float slope, float xValue, float xTillagg, float yTillagg, ref float yValue)
    {
      // Example: slope 2, xValue 3, xTillagg 1 and yTillagg 5 give 2·(3 − 1)² + 5 = 13.
      yValue = (float)(slope * Math.Pow(xValue - xTillagg, 2) + yTillagg); 
      return true;
    }

    internal static bool Angle(double[] vector1, double[] vector2, ref double angle)
    {
      // Only the first three elements of each array are used.
      double dot = vector1[0] * vector2[0] + vector1[1] * vector2[1] + vector1[2] * vector2[2];
      double len =  Math.Sqrt(vector1[0] * vector1[0] + vector1[1] * vector1[1] + vector1[2] * vector1[2]) * 
                    Math.Sqrt(vector2[0] * vector2[0] + vector2[1] * vector2[1] + vector2[2] * vector2[2]);

      if (len != 0)
      {
        // The angle is in radians, from 0 to pi. Rounding can push dot / len slightly past 1, so
        // it is held within -1..1, where Acos is defined.
        angle = Math.Acos(Math.Max(-1, Math.Min(1, dot / len)));
        return true;
      }
      else
      {
        // A zero-length vector has no direction, so 0 and false are returned.
        angle = 0;
        return false;
      }
    }
    

    /// <summary>
    /// Reads a number typed with a comma or a dot as the decimal point; text that is no number
    /// gives oldValue back.
    /// </summary>
    internal static double parseDouble(string text, double oldValue)
    {
      // Example: "3,5" becomes "3.5", giving 3.5; "1.234,5" becomes "1.234.5", which is no number,
      // so oldValue comes back.
      text = text.Replace(",", ".");
      if (isNumeric(text))
        return double.Parse(text, System.Globalization.CultureInfo.InvariantCulture);
      return oldValue;
    }

    internal static bool isNumeric(object Expression)
    {
      bool isNum;
      double retNum;
      // NumberStyles.Any allows white space, a sign, thousands separators, an exponent and a
      // currency symbol, so " 1,000 " passes; null converts to an empty string and fails.
      isNum = Double.TryParse(Convert.ToString(Expression), System.Globalization.NumberStyles.Any, System.Globalization.NumberFormatInfo.InvariantInfo, out retNum);
      return isNum;
    }

    internal static bool isNumeric(object[] Expressions)
    {
      // Stops at the first item that is not a number; an empty array gives true.
      bool isNum = true;
      double retNum;

      foreach (object Expression in Expressions)
      {
        isNum = Double.TryParse(Convert.ToString(Expression), System.Globalization.NumberStyles.Any, System.Globalization.NumberFormatInfo.InvariantInfo, out retNum);
        if (!isNum)
          return isNum;
      }

      return isNum;
    }

    internal static string GetNumberFromStr(string str)
    {
      str = str.Trim();
      // Gives the first unsigned number, or an empty string if there is none: "abc -12.5mm 7"
      // gives "12.5", and "5." gives "5.".
      Match match = new Regex(@"(\d+\.?\d*|\.\d+)", RegexOptions.Compiled).Match(str);
      return match.Value;
    }

    internal static string ExtractNumbers(string expr)
    {
      // Every non-digit is a split point, so only the digits remain, joined in order: "a-1.5b2"
      // gives "152".
      string str = String.Join(null, System.Text.RegularExpressions.Regex.Split(expr, "[^\\d]"));
      return str;
    } 

    /// <summary>
    /// Validate an integer
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    internal static bool isInteger(string value)
    {
      try
      {
        // Uses the current culture; format and overflow errors give false, as for "12.0" and
        // "2147483648".
        int.Parse(value);
        return true;
      }
      catch (FormatException)
      {
        return false;
      }
      catch (OverflowException)
      {
        return false;
      }
      finally
      {

      }
    }

    internal static bool IsAlphaNumeric(string strToCheck)
    {
      // Any character outside ASCII letters and digits, such as a space or 'é', gives false; an
      // empty string gives true.
      Regex objAlphaNumericPattern = new Regex("[^a-zA-Z0-9]");

      return !objAlphaNumericPattern.IsMatch(strToCheck);
    } 

    public double GetUnscaleDouble(int value, double scale, double offset)
    {
      // GetScaleInt inverts this, but its int cast truncates toward zero: with scale 0.01 and
      // offset 100, the value 100.257 gives 25, which maps back to 100.25.
      return value * scale + offset;
    }

    public int GetScaleInt(double value, double scale, double offset)
    {
      return (int)((value - offset) / scale);
    }

  }
}
